using ObreLor.GameData;
using ObreLor.Records;

namespace ObreLor.Data
{
    /// <summary>
    /// A plain run of bytes kept as a record. A block made from a buffer has no address until
    /// StoreDataRecordable places it in its space group; until then GetBytes returns the buffer.
    /// </summary>
    public abstract class RomDataBlock : Recordable
    {
        protected byte[] buffer;

        public int BlockSize { get; protected set; }

        public override int SizeInBytes
        {
            get
            {
                return BlockSize;
            }
        }

        public override bool MaintainData
        {
            get
            {
                return true;
            }
        }

        protected RomDataBlock(GameSpec spec, byte[] data)
            : base(spec, 0, false)
        {
            buffer = data;
            BlockSize = data.Length;
        }

        protected RomDataBlock(GameSpec spec, uint address, int length)
            : base(spec, address, true)
        {
            BlockSize = length;
        }

        protected RomDataBlock(GameSpec spec, uint address, bool finalize)
            : base(spec, address, finalize)
        {

        }

        public byte[] GetBytes()
        {
            return buffer ?? dataSource.GetBlock(address, BlockSize);
        }

        /// <summary>
        /// Writes the buffer into a new record of the space group and takes that address.
        /// </summary>
        public void StoreDataRecordable()
        {
            Record newRecord = spaceGroup.CreateRecordForNewData(BlockSize);

            dataSource.SetBlock(newRecord.Start, buffer);
            buffer = null;

            FinalizeAddress(newRecord.Start);
            SetRecord(newRecord);
        }
    }
}
