using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.GameData;

namespace ObreLor.Records
{
    /// <summary>
    /// Base of every movable structure of the ROM. It registers by address in the spec's
    /// MasterList, keeps its bytes as a Record of its space group, and tells its observers when
    /// a move changes its address so they can rewrite their pointers.
    /// </summary>
    public abstract class Recordable
    {
        /// <summary>
        /// Ends address lists in the ROM.
        /// </summary>
        public const UInt32 InvalidAddress = 0xFFFFFFFF;

        protected GameSpec gameSpec;
        protected UInt32 address;
        protected Record record;
        protected RomData dataSource;

        private List<RecordableObserver> observers = new List<RecordableObserver>();

        public UInt32 Address { get { return this.address; } }
        public abstract int SizeInBytes { get; }

        /// <summary>
        /// True when the structure rewrites its own bytes after a move; the bytes are copied
        /// either way.
        /// </summary>
        public abstract bool MaintainData { get; }
        protected abstract RecordSpaceGroup spaceGroup { get; }

        /// <summary>
        /// Removing an observer replaces the list, so a loop over this list may disassociate
        /// its observers.
        /// </summary>
        public List<RecordableObserver> Observers { get { return this.observers; } }

        public Record Record { get { return this.record; } }

        public Record RecordEntity
        {
            get { return this.record; }
            set { SetRecord(value); }
        }

        /// <summary>
        /// finalize registers the address in the MasterList at once; false leaves a copy or
        /// unplaced data outside it until FinalizeAddress.
        /// </summary>
        protected Recordable(GameSpec spec, UInt32 newAddress, bool finalize)
        {
            this.gameSpec = spec;
            this.address = newAddress;
            this.dataSource = spec.Data;

            if (finalize)
                FinalizeAddress(newAddress);
        }

        public void SetRecord(Record newRecord)
        {
            this.record = newRecord;

            if (newRecord != null)
                newRecord.Owner = this;
        }

        /// <summary>
        /// Registers the address and takes the guide's record there, if one waits.
        /// </summary>
        public void FinalizeAddress(UInt32 newAddress)
        {
            this.address = newAddress;
            this.gameSpec.MasterList.SetRecordable(newAddress, this);

            if (this.record == null && this.gameSpec.GuideRecordMap.ContainsKey(newAddress))
                SetRecord(this.gameSpec.GuideRecordMap[newAddress]);
        }

        /// <summary>
        /// Records the bytes the structure holds now (base record creation). Data outside every
        /// space gets an allocated space of its own.
        /// </summary>
        public void InitializeRecord()
        {
            if (this.record != null)
                return;

            RecordSpace space = this.spaceGroup.GetSpace(this.address, SizeInBytes);

            if (space == null)
                space = this.spaceGroup.CreateSpace(this.address, this.address + (UInt32)SizeInBytes, true);

            Record newRecord = this.gameSpec.RecordMaster.CreateRecord(this.address, SizeInBytes);
            space.AddRecord(newRecord);
            SetRecord(newRecord);
        }

        /// <summary>
        /// Grows or shrinks the record in place when the bytes after it are free, else moves it
        /// to the first space with room (NotEnoughFreeSpaceException when none has).
        /// </summary>
        public void Resize(int newSize)
        {
            if (this.record == null)
                throw new InvalidOperationException("Record is null");

            RecordSpace space = this.record.Parent;
            int index = space.Records.IndexOf(this.record);
            UInt32 limit = index + 1 < space.Records.Count ? space.Records[index + 1].Start : space.End;

            if (this.record.Start + (UInt32)newSize > limit)
                space.MoveTo(this.record.Start, this.spaceGroup.GetSpaceFromFreeSize(newSize), false);
            else if (newSize < this.record.Length)
                this.gameSpec.PendingConsolidations.Add(space);

            this.record.SetLength(newSize);
        }

        public void PendUpdate()
        {
            this.gameSpec.MasterList.PendUpdate(this);
        }

        /// <summary>
        /// Runs before the ROM data is saved for records that called PendUpdate.
        /// </summary>
        public virtual void UpdateOnPending()
        {

        }

        public void Associate(RecordableObserver observer)
        {
            this.observers.Add(observer);
        }

        /// <summary>
        /// When the last observer leaves, the data is no longer used: its record is freed (the
        /// space waits for consolidation), the address leaves the MasterList and the observer's
        /// remove action runs.
        /// </summary>
        public void Disassociate(RecordableObserver observer, bool consolidate)
        {
            if (!this.observers.Contains(observer))
                return;

            this.observers = this.observers.Where(x => x != observer).ToList();

            if (this.observers.Count > 0)
                return;

            if (this.record != null)
            {
                RecordSpace space = this.record.Parent;

                space.RemoveRecord(this.record);

                if (this.gameSpec.GuideRecordMap.ContainsKey(this.record.Start) && this.gameSpec.GuideRecordMap[this.record.Start] == this.record)
                    this.gameSpec.GuideRecordMap.Remove(this.record.Start);

                this.record.Owner = null;
                this.record = null;

                this.gameSpec.PendingConsolidations.Add(space);

                if (consolidate)
                    space.Consolidate();
            }

            this.gameSpec.MasterList.Remove(this.address);

            if (observer.removeAction != null)
                observer.removeAction();
        }

        /// <summary>
        /// Called by RecordSpace before the bytes of the record are copied.
        /// </summary>
        internal void BeginMove()
        {
            BeforeDataMove();
        }

        /// <summary>
        /// Called by RecordSpace once the bytes are at newAddress.
        /// </summary>
        internal void CompleteMove(UInt32 newAddress)
        {
            UInt32 oldAddress = this.address;

            this.gameSpec.MasterList.Release(oldAddress);
            this.address = newAddress;
            this.gameSpec.MasterList.Update(this, newAddress);

            AfterSetAddress();

            foreach (RecordableObserver observer in this.observers.ToArray())
                observer.RecordableMoveAction(this.gameSpec, new RecordableMoveParams(oldAddress, newAddress));
        }

        protected virtual void BeforeDataMove()
        {

        }

        protected virtual void AfterSetAddress()
        {

        }

        protected virtual void BufferData()
        {

        }

        protected virtual void ApplyBuffer()
        {

        }

        protected virtual Recordable GetCopy(GameSpec spec)
        {
            throw new NotImplementedException("GetCopy: Must be implemented in sub-class");
        }

        /// <summary>
        /// Binds every registered Recordable without a record to the guide's record at its
        /// address. Safe to run more than once.
        /// </summary>
        public static void AllLoadComplete(GameSpec spec)
        {
            foreach (Recordable recordable in spec.MasterList.GetAll())
            {
                if (recordable.record == null && spec.GuideRecordMap.ContainsKey(recordable.address))
                    recordable.SetRecord(spec.GuideRecordMap[recordable.address]);
            }
        }
    }
}
