/*
 * Reads and writes a 12-byte sprite definition header made of four 16-bit fields followed by a
 * 32-bit lookup address at offset 8. It reports HasLookup as true and implements IUsesLookup
 * because of that address field. ReadHeader, WriteHeader and GetCopy all cover the same five
 * fields in the same order.
 */
using ObreLor.GameData;

namespace ObreLor.Sprites
{
    public class NSpriteDefHeaderSF : INSpriteDefHeader, IUsesLookup
    {
        public int Size { get { return 12; } }
        public bool HasLookup { get { return true; } }

        public ushort Start { get; set; }
        public ushort CRamSize { get; set; }

        /// <summary>
        /// Same encoding as the stored value: a stored 31 reads as 31 / 2 + 1 = 16, and setting 16
        /// writes 31.
        /// </summary>
        public ushort RealCRamSize
        {
            get { return (ushort)(CRamSize / 2 + 1); }
            set { CRamSize = (ushort)(value * 2 - 1); }
        }

        public ushort TileDefCount { get; set; }
        public ushort TileGroupCount { get; set; }
        /// <summary>
        /// Fills bytes 8 to 11 as a single 32-bit value, which is why Size stays 12 with only four
        /// 16-bit fields before it.
        /// </summary>
        public uint LookupAddress { get; set; }

        public void ReadHeader(GameSpec spec, uint address)
        {
            Start = spec.Data.Get16(address, 0);
            CRamSize = spec.Data.Get16(address, 2);
            TileDefCount = spec.Data.Get16(address, 4);
            TileGroupCount = spec.Data.Get16(address, 6);
            LookupAddress = spec.Data.Get32(address, 8);
        }

        public void WriteHeader(GameSpec spec, uint address)
        {
            spec.Data.Set16(address, Start);
            spec.Data.Set16(address + 2, CRamSize);
            spec.Data.Set16(address + 4, TileDefCount);
            spec.Data.Set16(address + 6, TileGroupCount);
            spec.Data.Set32(address + 8, LookupAddress);
        }

        public INSpriteDefHeader GetCopy()
        {
            return new NSpriteDefHeaderSF()
            {
                Start = Start,
                CRamSize = CRamSize,
                TileDefCount = TileDefCount,
                TileGroupCount = TileGroupCount,
                LookupAddress = LookupAddress
            };
        }
    }
}
