using ObreLor.Data;
using ObreLor.GameData;
using ObreLor.Records;

namespace ObreLor.Sprites
{
    /// <summary>
    /// The 0x100-byte table of 128 byte pairs that tile data codes 0x80-0xFF expand to
    /// (see Sprite.DoCharDMA), in user space.
    /// </summary>
    public class LookupBlock : RomDataBlock
    {
        public const int Size = 0x100;

        protected override RecordSpaceGroup spaceGroup
        {
            get { return gameSpec.RecordMaster.UserSpace; }
        }

        public LookupBlock(GameSpec spec, uint address)
            : base(spec, address, Size)
        {
        }

        public static LookupBlock GetRecordable(GameSpec spec, uint realAddress)
        {
            if (!spec.MasterList.Contains(realAddress))
            {
                LookupBlock block = new LookupBlock(spec, realAddress);
                if (spec.CreatingBaseRecords)
                    block.InitializeRecord();
            }
            return (LookupBlock)spec.MasterList.GetRecordable(realAddress);
        }
    }
}
