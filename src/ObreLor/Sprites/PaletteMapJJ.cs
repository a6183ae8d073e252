/*
 * Loads palettes from records of 8 bytes: a 32-bit lookup address at offset 0, then a 32-bit
 * length at offset 4. LoadPalettes walks the offsets in list order. It rejects any length that is
 * not a multiple of 0x80. Each accepted record goes to the base LoadPalette with zero as the third
 * argument and the record's list position as its index.
 */
using System;
using ObreLor.GameData;

namespace ObreLor.Sprites
{
    public class PaletteMapJJ : PaletteMap
    {
        public const int IndexSize = 8;

        protected override int localIndexSize
        {
            get { return IndexSize; }
        }

        public PaletteMapJJ(GameSpec spec, uint[] newOffsets, bool suspendLoad)
            : base(spec, newOffsets, suspendLoad)
        {
            return;
        }

        public PaletteMapJJ(GameSpec spec, RecordablePaletteMap parent, int index, int count)
            : base(spec, parent, index, count)
        {
            return;
        }


        protected override void LoadPalettes()
        {
            for (int i = 0; i < offsets.Count; i++)
            {
                uint loadOffset = offsets[i];

                uint lookupAddress = gameSpec.Data.Get32(loadOffset, 0);
                uint palLength = gameSpec.Data.Get32(loadOffset, 4);

                // A length of 0x100 passes; 0x90 leaves 0x10 and throws, so offsets after it in
                // the list are never loaded.
                if (palLength % 0x80 > 0)
                {
                    throw new InvalidOperationException("Expecting a palette length divisible by 0x80");
                }

                LoadPalette(loadOffset, lookupAddress, 0, palLength, i);
            }
        }
    }
}
