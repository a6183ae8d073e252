/*
 * Pallet map whose entries are 12 bytes long: a 32-bit pallet address, a destination and a byte
 * length. This matches the three words that UpdatePalletInfo writes back. It can be built from
 * explicit offsets or as a child of a RecordablePalletMap, which supplies the offsets.
 */
using System;
using ObreLor.GameData;

namespace ObreLor.Sprites
{
    public class PalletMapSF : PalletMap
    {
        public const int IndexSize = 12;

        protected override int localIndexSize
        {
            get { return IndexSize; }
        }

        public PalletMapSF(GameSpec spec, UInt32[] newOffsets, bool suspendLoad)
            : base(spec, newOffsets, suspendLoad)
        {
            
        }

        public PalletMapSF(GameSpec spec, RecordablePalletMap parent, int index, int count)
            : base(spec, parent, index, count)
        {
            
        }

        /// <summary>
        /// Reads all three words of each entry in offset order. A slot whose length is not a
        /// multiple of 0x80 throws InvalidOperationException and stops the load there.
        /// </summary>
        protected override void LoadPallets()
        {
            for (int i = 0; i < this.offsets.Count; i++)
            {
                UInt32 currOffs = this.offsets[i];
                
                UInt32 palletAddress = gameSpec.Data.Get32(currOffs, 0);
                UInt32 destination = gameSpec.Data.Get32(currOffs, 4);
                UInt32 length = gameSpec.Data.Get32(currOffs, 8);
                
                if (length % 0x80 > 0)
                    throw new InvalidOperationException("Expecting a pallet length divisible by 0x80");

                LoadPallet(currOffs, palletAddress, destination, length, i);
            }
        }

    
    
    }
}
