using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.GameData;
using ObreLor.Records;

namespace ObreLor.Data
{
    /// <summary>
    /// Slots of Recordables (null allowed), each watched by an observer whose Parent is the list.
    /// When a slot's Recordable moves, onUpdate runs with the slot's current index, so the owner
    /// can rewrite the pointer at that slot.
    /// </summary>
    public class MappedRecordableList
    {
        private GameSpec gameSpec;
        private Action<int> onUpdate;
        private List<RecordableObserver> observers = new List<RecordableObserver>();

        public int MapCount { get { return this.observers.Count; } }

        public MappedRecordableList(GameSpec spec, Action<int> srcOnUpdate)
        {
            this.gameSpec = spec;
            this.onUpdate = srcOnUpdate;
        }

        /// <summary>
        /// Appends a slot without running onUpdate, since the pointer is already in place.
        /// </summary>
        public void AddMap(Recordable recordable)
        {
            this.observers.Add(Observe(recordable));
        }

        public Recordable GetMap(int index)
        {
            return this.observers[index] == null ? null : this.observers[index].Data;
        }

        /// <summary>
        /// 0 for an empty slot.
        /// </summary>
        public uint GetAddress(int index)
        {
            Recordable map = GetMap(index);

            return map == null ? 0 : map.Address;
        }

        public uint[] GetAddressList()
        {
            return Enumerable.Range(0, this.observers.Count).Select(x => GetAddress(x)).ToArray();
        }

        /// <summary>
        /// The new Recordable is observed before the old one is let go, so putting the same
        /// Recordable back keeps it alive.
        /// </summary>
        public void ReplaceMap(int index, Recordable recordable)
        {
            RecordableObserver previous = this.observers[index];

            this.observers[index] = Observe(recordable);

            if (previous != null)
                previous.DisassociateBlock(false);

            this.onUpdate(index);
        }

        public void ClearMap(int index, bool update = false, bool consolidate = false)
        {
            RecordableObserver previous = this.observers[index];

            this.observers[index] = null;

            if (previous != null)
                previous.DisassociateBlock(consolidate);

            if (update)
                this.onUpdate(index);
        }

        /// <summary>
        /// Later slots move down one index.
        /// </summary>
        public void RemoveMap(int index)
        {
            RecordableObserver previous = this.observers[index];

            this.observers.RemoveAt(index);

            if (previous != null)
                previous.DisassociateBlock(false);
        }

        private RecordableObserver Observe(Recordable recordable)
        {
            if (recordable == null)
                return null;

            RecordableObserver observer = null;
            observer = new RecordableObserver(recordable, (spec, p) => OnMove(observer), this);

            return observer;
        }

        private void OnMove(RecordableObserver observer)
        {
            int index = this.observers.IndexOf(observer);

            if (index >= 0)
                this.onUpdate(index);
        }
    }
}
