/*
 * Helpers and small types for keeping track of sprite indexes. SpriteMap reads and writes game
 * data at slots that ParamSprite computes from a sprite index: one 32-bit sprite address per index
 * and a pair of 16-bit axis values. A slot holding 0 counts as unused, and SpriteRegion relies on
 * that to find free indexes in an inclusive index range. LookupTag pairs an address with a tag,
 * ProblemIndexes holds a fixed index list, and SpriteSessionRef collects indexes under a name.
 */
using System;
using System.Collections.Generic;
using ObreLor.GameData;
using LorleRel.Data;

namespace LorleRel.Sprites
{
    static class SpriteMap
    {
        /// <summary>
        /// Writes newAddress into the pointer slot of each index that ParamSprite.PointerIndexes
        /// lists under the def's current address, so indexes sharing one definition are re-pointed
        /// together; if the address is not listed, nothing is written.
        /// </summary>
        public static void UpdateSpriteDefPointer(GameSpec spec, NormalSpriteDef def, uint newAddress)
        {
            
            if (spec.ParamSprite.PointerIndexes.ContainsKey(def.Address))
            {
                foreach (int index in spec.ParamSprite.PointerIndexes[def.Address])
                {
                    spec.Data.Set32(spec.ParamSprite.GetSpriteAddressAddress(index), newAddress);
                }
            }
        }
        public static void UpdateSpriteDefPointer(GameSpec spec, int index, uint newAddress)
        {
            spec.Data.Set32(spec.ParamSprite.GetSpriteAddressAddress(index), newAddress);
        }

        public static uint GetSpriteAddress(GameSpec spec, int index)
        {
            return spec.Data.Get32(spec.ParamSprite.GetSpriteAddressAddress(index), 0);
        }

        /// <summary>
        /// The shorts are cast to ushort before writing, so negative positions keep their bit
        /// pattern: -1 is stored as 0xFFFF. The first returned address takes x and the second takes
        /// y.
        /// </summary>
        public static void UpdateSpriteAxis(GameSpec spec, int index, short xPos, short yPos)
        {
            uint[] addresses = spec.ParamSprite.GetAxisAddresses(index);
            spec.Data.Set16(addresses[0], (ushort)xPos);
            spec.Data.Set16(addresses[1], (ushort)yPos);
        }
        /// <summary>
        /// Expects def.Address to be listed in PointerIndexes, because unlike the pointer overload
        /// it looks the address up without checking first; each listed index gets the same
        /// position.
        /// </summary>
        public static void UpdateSpriteAxis(GameSpec spec, NormalSpriteDef def, short xPos, short yPos)
        {
            
            foreach (int index in spec.ParamSprite.PointerIndexes[def.Address])
            {
                UpdateSpriteAxis(spec, index, xPos, yPos);
            }
        }
    }

    public class LookupTag
    {
        uint realLookupAddress;
        string tag;

        /// <summary>
        /// Adds 0x400000 and halves the result, dropping any low bit: a real address of 0x10 gives
        /// 0x400010 &gt;&gt; 1 = 0x200008.
        /// </summary>
        public uint GameAddress { get { return (realLookupAddress + 0x400000) >> 1; } }
        public string Tag { get { return tag; } }
        public uint RealAddress { get { return realLookupAddress; } }

        public LookupTag(uint newRealLookupAddress, string newTag)
        {
            realLookupAddress = newRealLookupAddress;
            tag = newTag;
        }
    }

    public static class ProblemIndexes
    {
        /// <summary>
        /// Array.Find returns the matching value, or 0 when nothing matches. Every listed value is
        /// positive, so any listed index gives true and anything else gives false.
        /// </summary>
        public static bool IsProblemIndex(int index)
        {
            return Array.Find(Indexes, x => x == index) > 0;
        }

        public static int[] Indexes = new int[]
        {
            2525,
            8898,
            10188,
            12192,
            15055,
            16651,
            21403,
            22659,
            26111,
            27408,
            29003,
            30335,
            38163,
            38366,
            38615,
            38730,
            39246,
            39451,
            39694,
            39723,
            39735,
            39779,
            39787,
            39799,
            39823,
            39835,
            39847,
            40071,
            40228,
            40359,
            40383,
            40551,
            40950,
            41434,
            43511,
            45543,
            45746,
            45896,
            46093,
            46263,
            46317,
            46369,
            46503,
            46631,
            46759,
            46887,
            47015,
            47143,
            47271,
            47399,
            47527,
            47655,
            47783,
            47911,
            48039,
            48167,
            48290,
            48413,
            48471,
            48615,
            55423,
            55503,
            55663,
            55855,
            55919,
            55999,
            56063,
            56127,
            56303,
            56383,
            56479,
            56543,
            56671,
            57055,
            57119,
            57224,
            57503,
            57679,
            57711,
            57839,
            57887,
            57970,
            58063,
            58143,
            58207,
            58287,
            58319,
            58351,
            58447,
            58479,
            58775,
            58807,

        };
    }

    public class SpriteRegion
    {
        int start, end;
        string tag;

        public int StartIndex { get { return start; } }
        public int LastIndex { get { return end; } }
        public string Tag { get { return tag; } }

        public SpriteRegion(int newStart, int newEnd, string newTag)
        {
            start = newStart;
            end = newEnd;
            tag = newTag;
        }

        /// <summary>
        /// Includes both ends: start 3 and end 5 give [3, 4, 5], and an end below start gives an
        /// empty array.
        /// </summary>
        public int[] GetIndexes()
        {
            List<int> indexes = new List<int>();

            for (int i = start; i <= end; i++)
            {
                indexes.Add(i);
            }

            return indexes.ToArray();
        }

        /// <summary>
        /// Scans upward from the start and returns the first index whose sprite address slot reads
        /// 0, or -1 when every index in the range is taken.
        /// </summary>
        public int GetFirstUnusedIndex(GameSpec spec)
        {
            for (int i = start; i <= end; i++)
            {
                if (spec.Data.Get32(spec.ParamSprite.GetSpriteAddressAddress(i), 0) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Counts the zero slots the same way, so a result of 0 matches GetFirstUnusedIndex
        /// returning -1.
        /// </summary>
        public int GetAvailIndexCount(GameSpec spec)
        {
            int ret = 0;
            for (int i = start; i <= end; i++)
            {
                if (SpriteMap.GetSpriteAddress(spec, i) == 0)
                {
                    ret++;
                }
            }
            return ret;
        }
    }

    public class SpriteSessionRef
    {
        List<int> indexes = new List<int>();
        string name;

        public string Name { get { return name; } }
        /// <summary>
        /// Returns a new array on each read, so changes to that array do not reach the stored list.
        /// </summary>
        public int[] Indexes { get { return indexes.ToArray(); } }

        public SpriteSessionRef(string newName)
        {
            name = newName;
        }

        /// <summary>
        /// Duplicates are kept; nothing checks whether an index is already present.
        /// </summary>
        public void AddIndex(int newIndex)
        {
            indexes.Add(newIndex);
        }

        public void AddRange(int[] range)
        {
            indexes.AddRange(range);
        }

        /// <summary>
        /// Removes by position in the list, not by index value.
        /// </summary>
        public void RemoveAtPosition(int pos)
        {
            indexes.RemoveAt(pos);
        }
    }
}
