/*
 * Records which locations in the game data point at sprite group slots, kept in two
 * RomPointerMaps: one for known references and one for unknown ones. It is built from, and can be
 * turned back into, a dictionary keyed by slot address whose value is a two-element array of
 * source lists, with element 0 for known and element 1 for unknown. SpriteGroup calls ContainsBase
 * and Get to find references to rewrite when a slot changes. Update shifts addresses in both maps,
 * and Add and Remove maintain the known map only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.GameData;
using ObreLor.Data;

namespace ObreLor.Sprites
{
    public class SpriteGroupMap
    {
        private GameSpec spec;
        private RomPointerMap knownMap;
        private RomPointerMap unknownMap;
        private RomPointerMap[] bothMaps;

        public RomPointerMap KnownMap { get { return knownMap; } }
        public RomPointerMap UnknownMap { get { return unknownMap; } }

        public SpriteGroupMap(GameSpec srcSpec, Dictionary<uint, List<uint>[]> souceMap)
        {
            spec = srcSpec;
            PreparePointerMaps(souceMap);
        }

        /// <summary>
        /// Index k of each value array picks the target map, and null lists are skipped. Each
        /// source address is registered as pointing at its base slot address.
        /// </summary>
        private void PreparePointerMaps(Dictionary<uint, List<uint>[]> souceMap)
        {
            var baseAddresses = souceMap.Keys.ToArray();
            knownMap = new RomPointerMap(spec);
            unknownMap = new RomPointerMap(spec);
            bothMaps = new RomPointerMap[] { knownMap, unknownMap };

            for (int j = 0; j < baseAddresses.Length; j++)
            {
                var baseAddress = baseAddresses[j];

                for (int k = 0; k < 2; k++)
                {
                    
                    if (souceMap[baseAddress][k] != null)
                    {
                        for (int i = 0; i < souceMap[baseAddress][k].Count; i++)
                        {
                            var src = souceMap[baseAddress][k][i];
                            bothMaps[k].AddReference(src, baseAddress);
                        }
                    }
                }
            }

        
        }

        // ------------------------------------------------------------------

        public Dictionary<uint, List<uint>[]> GetPointerMap()
        {
            // An array element stays null when that map has no entry for the base, which matches
            // the input shape PreparePointerMaps accepts.
            var pointerMap = new Dictionary<uint, List<uint>[]>();

            for (int k = 0; k < 2; k++)
            {
                var keys = bothMaps[k].ReverseMap.Keys.ToArray();

                for (int j = 0; j < keys.Length; j++)
                {
                    var srcBase = keys[j];
                    if (!pointerMap.ContainsKey(srcBase))
                    {
                        pointerMap[srcBase] = new List<uint>[2];
                    }

                    pointerMap[srcBase][k] = bothMaps[k].ReverseMap[srcBase]; 
                }
            }
           


            return pointerMap;
        }

        // ------------------------------------------------------------------

        public void Update(uint[] oldAddresses, uint[] newAddresses, int[] valueOffset)
        {
            

            // The offsets are added in place, so the caller's arrays come back changed.
            for (int i = 0; i < oldAddresses.Length; i++)
            {
                oldAddresses[i] += (uint)valueOffset[i];
                newAddresses[i] += (uint)valueOffset[i];
            }

            Array.ForEach(bothMaps, delegate(RomPointerMap x)
                {
                    x.UpdatePointers(oldAddresses, newAddresses, true);
                }
            );
        }

        /// <summary>
        /// The single-address form applies the offset to new arrays, leaving the caller's values
        /// untouched.
        /// </summary>
        public void Update(uint oldAddress, uint newAddress, int valueOffset)
        {
            Array.ForEach(bothMaps, delegate(RomPointerMap x)
            {
                x.UpdatePointers(new uint[] { oldAddress + (uint)valueOffset }, new uint[] { newAddress + (uint)valueOffset }, true);
            }
            );
        }

        public bool ContainsBase(uint key)
        {
            return knownMap.ReverseMap.ContainsKey(key) || unknownMap.ReverseMap.ContainsKey(key);
        }

        public bool ContainsSource(uint key)
        {
            return knownMap.MapFromSource.ContainsKey(key) || unknownMap.MapFromSource.ContainsKey(key);
        }

        /// <summary>
        /// A ptrType of 0 means known and 1 means unknown; the method returns null when the slot
        /// has no references of that type.
        /// </summary>
        public List<uint> Get(int ptrType, uint key)
        {
            if (!bothMaps[ptrType].ReverseMap.ContainsKey(key))
                return null;
            return bothMaps[ptrType].ReverseMap[key];
        }

        /// <summary>
        /// The sprite address must be nonzero, not uint.MaxValue, and present in SpriteGroupRefs,
        /// or the method throws. Item1 selects the group and Item2 the slot, and createdAddress +
        /// valueOffset is recorded as a known reference to that slot's address.
        /// </summary>
        public void Add(uint createdAddress, uint spriteAddr, int valueOffset)
        {
            if (spriteAddr != uint.MaxValue && spriteAddr != 0)
            {
                var gameSpec = (GameJJBA)spec;
                if (gameSpec.SpriteGroupRefs.ContainsKey(spriteAddr))
                {
                    var refData = gameSpec.SpriteGroupRefs[spriteAddr];
                    KnownMap.AddReference(createdAddress + (uint)valueOffset, spec.SpriteGroups[refData.Item1].GetSource(refData.Item2));
                    return;
                }
            }
            throw new InvalidOperationException("Error Adding Sprite");
        }

        /// <summary>
        /// Does nothing when the shifted address is not a known source; the unknown map is never
        /// touched.
        /// </summary>
        public void Remove(uint addressToRemove, int valueOffset)
        {
            if (KnownMap.SourceExists(addressToRemove + (uint)valueOffset))
            {
                KnownMap.RemoveFromSrc(addressToRemove + (uint)valueOffset);
            }
        }
    }
}
