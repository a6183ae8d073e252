/*
 * A raw ROM data block of a caller-given byte size, recorded in user space rather than program
 * space.
 */
using ObreLor.Rom;
using ObreLor.GameData;
using System;
using ObreLor.Utils;
using LorleRel.Data;
using LorleRel.Records;

namespace LorleRel.Sound
{
    public class SampleBlock : RomDataBlock
    {
        public SampleBlock(GameSpec spec, uint address, int size) : base(spec,address,true)
        {
            BlockSize = size;
        }

        /// <summary>
        /// Length is needed only the first time an address is requested. With the default of -1 and
        /// no listed record, an ArgumentException is thrown; an address that is already listed
        /// returns its existing block and ignores length.
        /// </summary>
        public static SampleBlock GetRecordable(GameSpec spec, uint address, int length = -1)
        {
            if (!spec.MasterList.Contains(address))
            {
                if (length == -1) throw new ArgumentException("Recordable does not exist. Length is not set");
                spec.Data.Get32(address, 0);
                SampleBlock recordable = new SampleBlock(spec, address, length);
                if (spec.CreatingBaseRecords) recordable.InitializeRecord();
            }
            return (SampleBlock)spec.MasterList.GetRecordable(address);
        }
        protected override RecordSpaceGroup spaceGroup
        {
            get { return gameSpec.RecordMaster.UserSpace; }
        }
    }

}
