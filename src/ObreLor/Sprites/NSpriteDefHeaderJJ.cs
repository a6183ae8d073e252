/*
 * Reads and writes a fixed 12-byte sprite definition header as six consecutive 16-bit fields in
 * the game data, and makes independent copies of it. ReadHeader and WriteHeader use the same field
 * order and offsets (0, 2, 4, 6, 8, 10), so a read followed by a write at the same address leaves
 * the bytes unchanged. HasLookup is false because this layout has no lookup address field.
 */
using System;
using ObreLor.GameData;

namespace ObreLor.Sprites
{
    public class NSpriteDefHeaderJJ : INSpriteDefHeader
    {
        public int Size { get { return 12; } }
        public bool HasLookup { get { return false; } }

        public ushort Index { get; set; }
        public ushort Unknown1 { get; set; }
        public ushort Unknown2 { get; set; }
        public ushort CRamSize { get; set; }

        /// <summary>
        /// The stored CRamSize holds twice the real size minus one; with integer division a stored
        /// 31 reads back as 31 / 2 + 1 = 16, and setting 16 stores 16 * 2 - 1 = 31.
        /// </summary>
        public ushort RealCRamSize
        {
            get { return (ushort)(CRamSize / 2 + 1); }
            set { CRamSize = (ushort)(value * 2 - 1); }
        }

        public ushort TileDefCount { get; set; }
        public ushort TileGroupCount { get; set; }

        public void ReadHeader(GameSpec spec, uint address)
        {
            Index = spec.Data.Get16(address, 0);
            Unknown1 = spec.Data.Get16(address, 2);
            Unknown2 = spec.Data.Get16(address, 4);
            CRamSize = spec.Data.Get16(address, 6);
            TileDefCount = spec.Data.Get16(address, 8);
            TileGroupCount = spec.Data.Get16(address, 10);
        }

        public void WriteHeader(GameSpec spec, uint address)
        {
            spec.Data.Set16(address, Index);
            spec.Data.Set16(address + 2, Unknown1);
            spec.Data.Set16(address + 4, Unknown2);
            spec.Data.Set16(address + 6, CRamSize);
            spec.Data.Set16(address + 8, TileDefCount);
            spec.Data.Set16(address + 10, TileGroupCount);
        }

        /// <summary>
        /// Every field is a ushort value, so editing the returned copy never changes this header.
        /// </summary>
        public INSpriteDefHeader GetCopy()
        {
            return new NSpriteDefHeaderJJ()
            {
                Index = Index,
                Unknown1 = Unknown1,
                Unknown2 = Unknown2,
                CRamSize = CRamSize,
                TileDefCount = TileDefCount,
                TileGroupCount = TileGroupCount
            };
        }
    }
}
