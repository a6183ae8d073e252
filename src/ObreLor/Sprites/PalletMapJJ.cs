/*
 * Pallet map whose entries are 8 bytes long: a 32-bit pallet address at +0 and a 32-bit byte
 * length at +4. The entries hold no destination, so every slot is loaded with destination 0. Only
 * the caller-supplied offsets constructor exists here.
 */
using System;
using ObreLor.GameData;

namespace ObreLor.Sprites
{
    public class PalletMapJJ : PalletMap
    {
        public const int IndexSize = 8;

        protected override int localIndexSize
        {
            get { return IndexSize; }
        }

        public PalletMapJJ(GameSpec spec, UInt32[] newOffsets, bool suspendLoad)
            : base(spec, newOffsets, suspendLoad)
        {

        }

        /// <summary>
        /// Loads one slot per offset, in order. A length such as 0x90 that is not a whole number of
        /// 0x80-byte pallets throws InvalidOperationException before that slot is added.
        /// </summary>
        protected override void LoadPallets()
        {
            for (int i = 0; i < this.offsets.Count; i++)
            {
                UInt32 currOffs = this.offsets[i];

                UInt32 palletAddress = gameSpec.Data.Get32(currOffs, 0);

                UInt32 length = gameSpec.Data.Get32(currOffs, 4);

                if (length % 0x80 > 0)
                    throw new InvalidOperationException("Expecting a pallet length divisible by 0x80");

                LoadPallet(currOffs, palletAddress, 0, length, i);
            
            
            }

        }

    }
}
