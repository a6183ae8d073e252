using ObreLor.Data;
using ObreLor.GameData;
using ObreLor.Records;

namespace ObreLor.Sprites
{
    /// <summary>
    /// Compressed tile data in user space, keyed by its real address and shared by every TileDef
    /// that points at it.
    /// </summary>
    public class TileDataBlock : RomDataBlock
    {
        protected override RecordSpaceGroup spaceGroup
        {
            get { return gameSpec.RecordMaster.UserSpace; }
        }

        public TileDataBlock(GameSpec spec, uint address, int length)
            : base(spec, address, length)
        {
        }

        /// <summary>
        /// The block a tile def reads. The ROM does not store the compressed size, so mode 0 runs
        /// the decoder over the def's RealLength and counts the bytes it reads.
        /// </summary>
        public static TileDataBlock GetRecordable(GameSpec spec, TileDef def, int mode)
        {
            uint address = def.RealSource;
            if (!spec.MasterList.Contains(address))
            {
                int length = Sprite.Decode(spec.Data, def.Parent.RealLookupAddress, 0, null, address, 0, def.RealLength);
                TileDataBlock block = new TileDataBlock(spec, address, length);
                if (spec.CreatingBaseRecords)
                    block.InitializeRecord();
            }
            return (TileDataBlock)spec.MasterList.GetRecordable(address);
        }

        /// <summary>
        /// A block of a given length at realAddress, e.g. data just written into a new record.
        /// </summary>
        public static TileDataBlock GetRecordable(GameSpec spec, uint realAddress, int length)
        {
            if (!spec.MasterList.Contains(realAddress))
            {
                TileDataBlock block = new TileDataBlock(spec, realAddress, length);
                if (spec.CreatingBaseRecords)
                    block.InitializeRecord();
            }
            return (TileDataBlock)spec.MasterList.GetRecordable(realAddress);
        }
    }
}
