/*
 * Loads palettes from records of 12 bytes: a 32-bit lookup address at offset 0, a second 32-bit
 * value at offset 4 and the 32-bit length at offset 8. LoadPalettes walks the offsets in list
 * order. It rejects any length that is not a multiple of 0x80, then passes all three values and
 * the record's list position to the base LoadPalette.
 */
using System;
using ObreLor.GameData;

namespace ObreLor.Sprites
{
    public class PaletteMapSF : PaletteMap
    {
        public const int IndexSize = 12;

        protected override int localIndexSize
        {
            get { return IndexSize; }
        }

        public PaletteMapSF(GameSpec spec, uint[] newOffsets, bool suspendLoad)
            : base(spec, newOffsets, suspendLoad)
        {
            return;
        }

        public PaletteMapSF(GameSpec spec, RecordablePaletteMap parent, int index, int count)
            : base(spec, parent, index, count)
        {
            return;
        }


        protected override void LoadPalettes()
        {
            for (int i = 0; i < offsets.Count; i++)
            {
                UInt32 loadOffset = offsets[i];

                UInt32 lookupAddress = gameSpec.Data.Get32(loadOffset, 0);
                // The word at offset 4 goes to LoadPalette unchanged, where the 8-byte JJ records
                // pass zero instead.
                UInt32 palLengthUnknown = gameSpec.Data.Get32(loadOffset, 4);
                UInt32 palLength = gameSpec.Data.Get32(loadOffset, 8);

                if (palLength % 0x80 > 0)
                {
                    throw new InvalidOperationException("Expecting a palette length divisible by 0x80");
                }

                LoadPalette(loadOffset, lookupAddress, palLengthUnknown, palLength, i);
            }
        }
    }
}
