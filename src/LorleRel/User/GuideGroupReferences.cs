/*
 * Persists a binary block of sprite group references and builds a SpriteGroupMap from that block
 * or from the game's base group map. LoadBaseData and LoadData each subscribe a handler to
 * gameSpec.LoadComplete, and that handler unsubscribes itself when it runs. The block holds a uint
 * entry count, then for each entry a uint pointer and two slots, each a ushort sprite count
 * followed by that many uint values. SaveData writes the same layout back.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ObreLor.GameData;
using ObreLor.Sprites;

namespace LorleRel.User
{
    public class GuideGroupReferences : UserMap
    {
        /// <summary>
        /// Stays null until LoadData reads a non-empty block or LoadBaseMap builds it, and SaveData
        /// writes an empty block while it is null.
        /// </summary>
        SpriteGroupMap spriteGroupMap;

        public override int GuideIndex
        {
            get { return 12; }
        }
        public override string GuideKey
        {
            get { return "GuideGroupReferences"; }
        }
        public SpriteGroupMap SpriteGroupMap
        {
            get { return spriteGroupMap; }
        }

        public GuideGroupReferences(GameSpec spec) : base(spec) { }

        public override void Clear() 
        {
        }
        public override void LoadBaseData()
        {
            // The base map is not built here but in LoadBaseMap, once gameSpec raises
            // LoadComplete.
            gameSpec.LoadComplete += LoadBaseMap;
        }
        public override void LoadData(BinaryReader r)
        {
            // Both calls come before the size check, so the group map init and the LoadComplete
            // subscription happen even when the stored block is empty.
            gameSpec.InitGroupMap();
            gameSpec.LoadComplete += LoadSpriteGroupRefs;

            uint size = r.ReadUInt32();

            if (size == 0)
                return;
            Dictionary<uint, List<uint>[]> map = new Dictionary<uint, List<uint>[]>();
            // Conveniently store different map sprites along different arrays for easier bank lookups while loading the map
            for (int i = 0; i < size; ++i)
            {
                uint pointer = r.ReadUInt32();
                // If a pointer repeats, its new pair of slots replaces the earlier entry.
                map[pointer] = new List<uint>[2];
                // There are two lookup offsets
                for (int j = 0; j < 2; ++j)
                {
                    ushort numOfSprites = r.ReadUInt16();
                    // Is empty if the reference above is not used
                    if (numOfSprites > 0)
                    {
                        // A slot with a count of 0 stays null, and SaveData writes a null slot
                        // back as 0.
                        map[pointer][j] = new List<uint>();
                        for (int k = 0; k < numOfSprites; ++k)
                        {
                            uint s = r.ReadUInt32();
                            map[pointer][j].Add(s);
                        }
                    }
                }
            }
            spriteGroupMap = new SpriteGroupMap(gameSpec, map);
        }
        public override void SaveData(BinaryWriter w)
        {
            if (spriteGroupMap == null)
            {
                w.Write((uint)0);
                return;
            }
            var pointerMap = spriteGroupMap.GetPointerMap();
            if (spriteGroupMap == null || pointerMap == null)
            {
                w.Write((uint)0);
                return;
            }
            // The count and each entry are written in the dictionary's key order, which LoadData
            // does not rely on.
            List<uint> tList = pointerMap.Keys.ToList();
            w.Write((uint)tList.Count);
            for (int i = 0; i < tList.Count; ++i)
            {
                w.Write(tList[i]);
                var spriteArray = pointerMap[tList[i]];
                // Exactly two slots are written per pointer to match the two that LoadData reads.
                for (int j = 0; j < 2; ++j)
                {
                    if (spriteArray[j] != null)
                    {
                        // The cast keeps only the low 16 bits, so a slot must hold at most 65535
                        // values for the count to match the values written after it.
                        w.Write((ushort)spriteArray[j].Count);
                        for (int k = 0; k < spriteArray[j].Count; ++k)
                        {
                            w.Write(spriteArray[j][k]);
                        }
                    }
                    else
                        w.Write((ushort)0);
                }
            }
        }
        private void LoadBaseMap()
        {
            // For games that use indexed sprites, nothing is built here, so spriteGroupMap keeps
            // whatever LoadData set.
            if (!gameSpec.UsesIndexedSprites)
                spriteGroupMap = new SpriteGroupMap(gameSpec, gameSpec.GetGroupMap());
            gameSpec.LoadComplete -= LoadBaseMap;
        }
        /// <summary>
        /// The casts need gameSpec to be a GameJJBA or they throw InvalidCastException. Sprite
        /// group refs load before motion sprite refs.
        /// </summary>
        private void LoadSpriteGroupRefs()
        {
            ((GameJJBA)gameSpec).LoadSpriteGroupRefs();
            ((GameJJBA)gameSpec).LoadMotionSpriteRefs();
            gameSpec.LoadComplete -= LoadSpriteGroupRefs;
        }
    }
}
