using System;
using System.IO;
using ObreLor.GameData;
using ObreLor.User;

namespace ObreLor.Records
{
    /// <summary>
    /// Owns the program, user and temporary space groups of a spec (spec.RecordMaster) and saves
    /// them with the guide data. Per group: a space count, then per space its start, end, source,
    /// lock flag and records (start, length).
    /// </summary>
    public class RecordGuide : UserMap
    {
        /// <summary>
        /// Raised by LoadComplete with the spec whose records are complete.
        /// </summary>
        public static event Action<GameSpec> LoadCompleteEvent;

        private RecordSpaceGroup programSpace;
        private RecordSpaceGroup userSpace;
        private RecordSpaceGroup temporarySpace;
        private bool hasBaseData = false;

        public override int GuideIndex { get { return 0; } }
        public override string GuideKey { get { return "RecordGuide"; } }
        public override string PathName { get { return "data"; } }
        public override string Filename { get { return "records.dat"; } }

        public RecordSpaceGroup ProgramSpace { get { return this.programSpace; } }
        public RecordSpaceGroup UserSpace { get { return this.userSpace; } }
        public RecordSpaceGroup TemporarySpace { get { return this.temporarySpace; } }

        /// <summary>
        /// True once the records of the base ROM exist, loaded or created from the ROM.
        /// </summary>
        public bool HasBaseData { get { return this.hasBaseData; } }

        public RecordGuide(GameSpec spec)
            : base(spec)
        {
            Clear();
        }

        /// <summary>
        /// Every record is made here, and kept in the spec's GuideRecordMap until a Recordable
        /// at its start claims it.
        /// </summary>
        public Record CreateRecord(UInt32 start, int length)
        {
            Record newRecord = new Record(start, length);
            this.gameSpec.GuideRecordMap[start] = newRecord;

            return newRecord;
        }

        public void ConsolidateEachSpace()
        {
            this.programSpace.ConsolidateEachSpace();
            this.userSpace.ConsolidateEachSpace();
            this.temporarySpace.ConsolidateEachSpace();
        }

        /// <summary>
        /// Leaves empty program and user groups and the one free temporary space at 0x08000000.
        /// </summary>
        public override void Clear()
        {
            Reset();
            this.temporarySpace.CreateSpace(0x08000000, 0x08000000 + (UInt32)RomData.TempAddressLength, false);
        }

        private void Reset()
        {
            this.programSpace = new RecordSpaceGroup(this.gameSpec, SpaceGroupType.Program);
            this.userSpace = new RecordSpaceGroup(this.gameSpec, SpaceGroupType.User);
            this.temporarySpace = new RecordSpaceGroup(this.gameSpec, SpaceGroupType.Temporary);
            this.hasBaseData = false;
            this.gameSpec.GuideRecordMap.Clear();
            this.gameSpec.PendingConsolidations.Clear();
        }

        /// <summary>
        /// Without saved records, base records are created from the ROM during the spec's Load.
        /// </summary>
        public override void LoadBaseData()
        {

        }

        public override void LoadData(BinaryReader r)
        {
            Reset();

            this.hasBaseData = r.ReadBoolean();

            LoadGroup(r, this.programSpace);
            LoadGroup(r, this.userSpace);
            LoadGroup(r, this.temporarySpace);
        }

        private void LoadGroup(BinaryReader r, RecordSpaceGroup group)
        {
            uint spaceCount = r.ReadUInt32();

            for (int i = 0; i < spaceCount; i++)
            {
                UInt32 start = r.ReadUInt32();
                UInt32 end = r.ReadUInt32();
                RecordSpace space = group.CreateSpace(start, end, (SourceSpace)r.ReadByte() == SourceSpace.Allocated);

                if (r.ReadBoolean())
                    space.Lock();

                uint recordCount = r.ReadUInt32();

                for (int j = 0; j < recordCount; j++)
                {
                    UInt32 recordStart = r.ReadUInt32();
                    space.AddRecord(CreateRecord(recordStart, r.ReadInt32()));
                }
            }
        }

        public override void SaveData(BinaryWriter w)
        {
            w.Write(this.hasBaseData);

            SaveGroup(w, this.programSpace);
            SaveGroup(w, this.userSpace);
            SaveGroup(w, this.temporarySpace);
        }

        private void SaveGroup(BinaryWriter w, RecordSpaceGroup group)
        {
            w.Write((uint)group.SpaceList.Count);

            foreach (RecordSpace space in group.SpaceList)
            {
                w.Write(space.Start);
                w.Write(space.End);
                w.Write((byte)space.Source);
                w.Write(space.Locked);
                w.Write((uint)space.Records.Count);

                foreach (Record record in space.Records)
                {
                    w.Write(record.Start);
                    w.Write(record.Length);
                }
            }
        }

        /// <summary>
        /// Ends the spec's Load. When the base records were just created, the game's unused
        /// ranges (inclusive ends) become free space and touching spaces are merged.
        /// </summary>
        public void LoadComplete(bool createdBase, bool second)
        {
            if (createdBase)
            {
                this.gameSpec.ParamRecord.UnusedProgram.ForEach(x => this.programSpace.CreateSpace(x[0], x[1] + 1, false));
                this.gameSpec.ParamRecord.UnusedUser.ForEach(x => this.userSpace.CreateSpace(x[0], x[1] + 1, false));

                this.programSpace.ConsolidateGroup();
                this.userSpace.ConsolidateGroup();

                this.hasBaseData = true;
            }

            if (LoadCompleteEvent != null)
                LoadCompleteEvent(this.gameSpec);
        }
    }
}
