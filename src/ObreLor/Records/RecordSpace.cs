using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.GameData;

namespace ObreLor.Records
{
    /// <summary>
    /// An address range [Start, End) of one region holding records, sorted by Start. New records
    /// go to the free tail after the last record; space freed between records becomes part of the
    /// tail only when the space is consolidated. A locked space never moves its records.
    /// </summary>
    public class RecordSpace
    {
        /// <summary>
        /// Records start on 4-byte boundaries, so moved pointer tables stay readable as 32-bit
        /// values and tile and palette data stay on even addresses.
        /// </summary>
        public const UInt32 Alignment = 4;

        private UInt32 start;
        private UInt32 end;
        private List<Record> records = new List<Record>();
        private RecordSpaceGroup parent;
        private SourceSpace source;
        private bool locked = false;

        public UInt32 Start { get { return this.start; } }
        public UInt32 End { get { return this.end; } }
        public List<Record> Records { get { return this.records; } }
        public RecordSpaceGroup Parent { get { return this.parent; } }
        public SourceSpace Source { get { return this.source; } }
        public bool Locked { get { return this.locked; } }

        /// <summary>
        /// The bytes of the free tail, the only part a new record can take.
        /// </summary>
        public int FreeSpace { get { return (int)(this.end - GetNewRecordStart()); } }

        private GameSpec gameSpec { get { return this.parent.GameSpec; } }

        public RecordSpace(RecordSpaceGroup srcParent, UInt32 srcStart, UInt32 srcEnd, SourceSpace srcSource)
        {
            this.parent = srcParent;
            this.start = srcStart;
            this.end = srcEnd;
            this.source = srcSource;
        }

        public void Lock()
        {
            this.locked = true;
        }

        private static UInt32 Align(UInt32 address)
        {
            return (address + Alignment - 1) & ~(Alignment - 1);
        }

        /// <summary>
        /// The aligned address after the furthest record end, or after Start when the space is
        /// empty. It never passes End.
        /// </summary>
        public UInt32 GetNewRecordStart()
        {
            UInt32 next = Align(this.records.Count > 0 ? this.records.Max(x => x.End) : this.start);

            return next > this.end ? this.end : next;
        }

        /// <summary>
        /// The record must lie inside the space, and no other record may start at its start.
        /// Records of the base ROM may share bytes; new records never do, since they start after
        /// every record.
        /// </summary>
        public void AddRecord(Record record)
        {
            if (record.Start < this.start || record.End > this.end)
                throw new InvalidOperationException("RecordSpace: Record is outside of the space");

            int index = this.records.BinarySearch(record, new RecordComparer());

            if (index >= 0)
                throw new InvalidOperationException("RecordSpace: A record already starts at this address");

            this.records.Insert(~index, record);
            record.Parent = this;
        }

        public void RemoveRecord(Record record)
        {
            if (!this.records.Remove(record))
                throw new InvalidOperationException("RecordSpace: Record does not exist in the space");

            record.Parent = null;
        }

        /// <summary>
        /// Moves the record starting at recordStart to the free tail of target: its bytes are
        /// copied and its owner follows with its observers. The space left behind waits for
        /// consolidation, at once if asked or else at the next OperationComplete.
        /// </summary>
        public void MoveTo(UInt32 recordStart, RecordSpace target, bool consolidate)
        {
            Record record = this.records.Find(x => x.Start == recordStart);

            if (record == null)
                throw new InvalidOperationException("RecordSpace: No record at address");

            if (target.FreeSpace < record.Length)
                throw new NotEnoughFreeSpaceException();

            Relocate(record, target.GetNewRecordStart(), target);

            this.gameSpec.PendingConsolidations.Add(this);

            if (consolidate)
                Consolidate();
        }

        /// <summary>
        /// Packs the records toward Start, so the space between them joins the free tail. A
        /// record is moved only to a lower aligned address.
        /// </summary>
        public void Consolidate()
        {
            if (!this.locked)
            {
                UInt32 cursor = this.start;

                foreach (Record record in this.records.ToArray())
                {
                    UInt32 target = Align(cursor);

                    if (target < record.Start)
                        Relocate(record, target, this);

                    cursor = Math.Max(cursor, record.End);
                }
            }

            this.gameSpec.PendingConsolidations.Remove(this);
        }

        /// <summary>
        /// Fills every byte that no record holds.
        /// </summary>
        public void Scramble()
        {
            UInt32 cursor = this.start;

            foreach (Record record in this.records)
            {
                if (record.Start > cursor)
                    this.gameSpec.Data.FillBlock(cursor, (int)(record.Start - cursor), 0xAE);

                cursor = Math.Max(cursor, record.End);
            }

            if (this.end > cursor)
                this.gameSpec.Data.FillBlock(cursor, (int)(this.end - cursor), 0xAE);
        }

        /// <summary>
        /// Takes over the range, the records and the source of a space that touches or overlaps
        /// this one (RecordSpaceGroup.ConsolidateGroup).
        /// </summary>
        internal void Absorb(RecordSpace other)
        {
            this.end = Math.Max(this.end, other.end);

            if (other.source == SourceSpace.Allocated)
                this.source = SourceSpace.Allocated;

            foreach (Record record in other.records.ToArray())
            {
                other.RemoveRecord(record);
                AddRecord(record);
            }

            if (this.gameSpec.PendingConsolidations.Remove(other))
                this.gameSpec.PendingConsolidations.Add(this);
        }

        private void Relocate(Record record, UInt32 newStart, RecordSpace target)
        {
            UInt32 oldStart = record.Start;
            Recordable owner = record.Owner;

            if (owner != null)
                owner.BeginMove();

            byte[] data = this.gameSpec.Data.GetBlock(oldStart, record.Length);

            RemoveRecord(record);
            record.SetStart(newStart);
            target.AddRecord(record);

            this.gameSpec.Data.SetBlock(newStart, data);

            if (this.gameSpec.GuideRecordMap.ContainsKey(oldStart) && this.gameSpec.GuideRecordMap[oldStart] == record)
                this.gameSpec.GuideRecordMap.Remove(oldStart);
            this.gameSpec.GuideRecordMap[newStart] = record;

            if (owner != null)
                owner.CompleteMove(newStart);
        }
    }
}
