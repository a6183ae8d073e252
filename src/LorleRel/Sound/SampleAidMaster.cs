/*
 * Wraps a sample-aid group set as a recordable record in program space, loaded once from its
 * address at construction. GetRecordable returns the instance held in the game's master list, and
 * builds one only when the address is not yet listed. Writing goes through ApplyBuffer, which has
 * the group set write itself. Moving the record re-points the group set first and then writes, so
 * the data lands at the new address.
 */
using System;
using ObreLor.GameData;
using ObreLor.Sound;
using LorleRel.Records;
using LorleRel.Data;
using ObreLor.Utils;

namespace LorleRel.Sound
{
    public class SampleAidMaster : Recordable
    {
        SampleAidGroupSet groupSet;

        public SampleAidGroupSet GroupSet { get { return groupSet; } }

        public SampleAidMaster(GameSpec spec, uint address) : base(spec, address, true)
        {
            Load();
        }
        /// <summary>
        /// Builds a master only when none is listed at this address, and initializes it only during
        /// base-record creation; the result is always taken from the master list.
        /// </summary>
        public static SampleAidMaster GetRecordable(GameSpec spec, uint address)
        {
            if (!spec.MasterList.Contains(address))
            {
                SampleAidMaster recordable = new SampleAidMaster(spec, address);
                if (spec.CreatingBaseRecords) recordable.InitializeRecord();
            }
            return (SampleAidMaster)spec.MasterList.GetRecordable(address);
        }

        private void Load()
        {
            groupSet = new SampleAidGroupSet(gameSpec, address, 0);
        }

        protected override void BufferData() { }
        protected override void ApplyBuffer()
        {
            groupSet.WriteData();
        }
        protected override void AfterSetAddress()
        {
            groupSet.SetAddress(address);
            ApplyBuffer();
        }
        public override int SizeInBytes
        {
            get
            {
                return groupSet.Size;
            }
        }
        /// <summary>
        /// Returns false, unlike the stage sprite maps, which return true.
        /// </summary>
        public override bool MaintainData
        {
            get { return false; }
        }
        protected override RecordSpaceGroup spaceGroup
        {
            get { return gameSpec.RecordMaster.ProgramSpace; }
        }
        
    }
}
