using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.GameData;

namespace ObreLor.Records
{
    /// <summary>
    /// The spaces of one region (program, user or temporary), sorted by Start.
    /// </summary>
    public class RecordSpaceGroup
    {
        /// <summary>
        /// Runs at the end of OperationComplete, after the pending spaces are consolidated
        /// (SpriteHandler.SetOperationCompleteCallback sets it).
        /// </summary>
        public static Action<GameSpec> OperationCompleteCallback;

        private GameSpec gameSpec;
        private SpaceGroupType type;
        private List<RecordSpace> spaceList = new List<RecordSpace>();

        public GameSpec GameSpec { get { return this.gameSpec; } }
        public SpaceGroupType Type { get { return this.type; } }
        public List<RecordSpace> SpaceList { get { return this.spaceList; } }

        public int FreeSpace { get { return this.spaceList.Sum(x => x.FreeSpace); } }

        public int LargestBlockAvail
        {
            get { return this.spaceList.Where(x => !x.Locked).Select(x => x.FreeSpace).DefaultIfEmpty(0).Max(); }
        }

        public RecordSpaceGroup(GameSpec spec, SpaceGroupType newType)
        {
            this.gameSpec = spec;
            this.type = newType;
        }

        /// <summary>
        /// allocated marks data that was already there (base records); free space passes false.
        /// </summary>
        public RecordSpace CreateSpace(UInt32 start, UInt32 end, bool allocated)
        {
            RecordSpace space = new RecordSpace(this, start, end, allocated ? SourceSpace.Allocated : SourceSpace.Unused);

            int index = this.spaceList.BinarySearch(space, new RecordSpaceComparer());
            this.spaceList.Insert(index < 0 ? ~index : index, space);

            return space;
        }

        /// <summary>
        /// The last space starting at or before start, if its range holds all of
        /// [start, start + length); else null.
        /// </summary>
        public RecordSpace GetSpace(UInt32 start, int length)
        {
            int index = this.spaceList.BinarySearch(new RecordSpace(this, start, start, SourceSpace.Unused), new RecordSpaceComparer());

            if (index < 0)
                index = ~index - 1;

            if (index < 0 || start + (UInt32)length > this.spaceList[index].End)
                return null;

            return this.spaceList[index];
        }

        public void ConsolidateEachSpace()
        {
            foreach (RecordSpace space in this.spaceList.ToArray())
                space.Consolidate();
        }

        /// <summary>
        /// Merges spaces that touch or overlap into one, unless either is locked.
        /// </summary>
        public void ConsolidateGroup()
        {
            List<RecordSpace> merged = new List<RecordSpace>();

            foreach (RecordSpace space in this.spaceList)
            {
                RecordSpace last = merged.Count > 0 ? merged[merged.Count - 1] : null;

                if (last != null && !last.Locked && !space.Locked && space.Start <= last.End)
                    last.Absorb(space);
                else
                    merged.Add(space);
            }

            this.spaceList.Clear();
            this.spaceList.AddRange(merged);
        }

        /// <summary>
        /// The first unlocked space whose free tail holds size bytes.
        /// </summary>
        public RecordSpace GetSpaceFromFreeSize(int size)
        {
            RecordSpace space = this.spaceList.Find(x => !x.Locked && x.FreeSpace >= size);

            if (space == null)
                throw new NotEnoughFreeSpaceException();

            return space;
        }

        public Record CreateRecordForNewData(int size)
        {
            RecordSpace space = GetSpaceFromFreeSize(size);
            Record record = this.gameSpec.RecordMaster.CreateRecord(space.GetNewRecordStart(), size);

            space.AddRecord(record);

            return record;
        }

        /// <summary>
        /// Ends a batch of edits: spaces freed during the batch are consolidated, then the
        /// callback writes what waited for the final layout.
        /// </summary>
        public static void OperationComplete(GameSpec spec)
        {
            foreach (RecordSpace space in spec.PendingConsolidations.ToArray())
                space.Consolidate();

            spec.PendingConsolidations.Clear();

            if (OperationCompleteCallback != null)
                OperationCompleteCallback(spec);
        }
    }
}
