/*
 * Tracks recordables keyed by address and keeps named supplements, which map addresses to strings,
 * in step with them. Relocation takes two calls: Release takes a recordable out of the master list
 * and parks it with its old address, then Update places it at a new address and passes the old and
 * new addresses to every supplement and to OnUpdate subscribers. Supplements are created on first
 * request through SupplementHandler and cached by key. A separate set gathers recordables that
 * need UpdateOnPending, which UpdatePending runs as one batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.User;

namespace ObreLor.Records
{
    public class RecordableMap
    {

        #region Public Event Setting and Handling

        /// <summary>
        /// Raised at the end of Update, with the old address first and the new address second.
        /// </summary>
        public event Action<UInt32, UInt32> OnUpdate;

        #endregion

        #region Records proper

        private Dictionary<UInt32, Recordable> masterList = new Dictionary<uint, Recordable>();
        public Dictionary<UInt32, Recordable> MasterList { get { return this.masterList; } }

        /// <summary>
        /// Recordables released from the master list but not yet placed again, each mapped to the
        /// address it was released from.
        /// </summary>
        private Dictionary<Recordable, UInt32> pendingQueue = new Dictionary<Recordable, uint>();

        /// <summary>
        /// As a set, it holds each recordable once, so repeated PendUpdate calls lead to a single
        /// UpdateOnPending in the next flush.
        /// </summary>
        private HashSet<Recordable> pendingUpdate = new HashSet<Recordable>();

        public RecordableMap()
        {

        }

        public void PendUpdate(Recordable recordable)
        {
            if (!this.pendingUpdate.Contains(recordable))
                this.pendingUpdate.Add(recordable);
        }

        /// <summary>
        /// Runs UpdateOnPending on each pended recordable, then empties the set so the next batch
        /// starts fresh.
        /// </summary>
        public void UpdatePending()
        {
            foreach (Recordable rec in this.pendingUpdate)
                rec.UpdateOnPending();

            this.pendingUpdate.Clear();

        }

        /// <summary>
        /// Returns the first recordable, in ascending address order, whose bytes overlap offset
        /// through offset + checkSize - 1, or null. Example: a record at 0x100 of size 0x20 covers
        /// 0x100–0x11F; a check at 0x110 with size 4 ends at 0x113, so both tests pass and it is
        /// returned.
        /// </summary>
        public Recordable InsersectsWith(UInt32 offset, int checkSize, UInt32 exclude = 0)
        {
            Recordable retval = null;

            List<UInt32> sortedKeys = this.masterList.Keys.ToList();
            sortedKeys.Sort();

            for (int i = 0; i < sortedKeys.Count; i++)
            {
                Recordable cRec = this.masterList[sortedKeys[i]];
                // Recordables that end before offset cannot overlap and are passed over.
                if (offset <= (UInt32)(cRec.Address + cRec.SizeInBytes - 1))
                {
                    // Keys are sorted, so once one recordable starts after the checked range's
                    // last byte, every later one does too and the scan stops.
                    if ((UInt32)(offset + (checkSize - 1)) < cRec.Address)
                        break;

                    // A match at the excluded address is skipped and the scan goes on. With the
                    // default of zero, a recordable at address 0 is never returned.
                    if (this.masterList[sortedKeys[i]].Address != exclude)
                        return this.masterList[sortedKeys[i]];
                }

            }

            return retval;
        }

        #endregion

        #region Supplement Area

        List<RecordableSupplement> supplements = new List<RecordableSupplement>();

        Dictionary<string, RecordableSupplement> supplementMap = new Dictionary<string, RecordableSupplement>();

        /// <summary>
        /// Creates the supplement on first request and adds it to the list that Remove, Release and
        /// Update walk, so it follows later moves.
        /// </summary>
        public RecordableSupplement GetSupplement(string key)
        {
            if (!this.supplementMap.ContainsKey(key))
            {
                RecordableSupplement result = SupplementHandler.GetNewSupplement(key);
                this.supplementMap[key] = result;
                this.supplements.Add(result);
            }
            return this.supplementMap[key];
        }

        #endregion

        #region Release/Update Area

        public bool Contains(UInt32 address)
        {
            return this.masterList.ContainsKey(address);
        }

        /// <summary>
        /// Empties records, the pending queue and all supplements. The pendingUpdate set is not
        /// touched.
        /// </summary>
        public void Clear()
        {
            this.masterList.Clear();
            this.pendingQueue.Clear();
            this.supplements.Clear();
            this.supplementMap.Clear();

        }

        public Recordable[] GetAll()
        {
            List<Recordable> result = this.masterList.Values.ToList();

            return result.ToArray();
        }

        public Recordable GetRecordable(UInt32 address)
        {
            if (!this.masterList.ContainsKey(address))
                throw new InvalidOperationException("Recordable Does Not Exist at Address");

            return this.masterList[address];
        }

        /// <summary>
        /// Adds a new recordable. It fails if the address is taken or if the recordable is parked
        /// after a Release; a parked recordable must go back through Update.
        /// </summary>
        public void SetRecordable(UInt32 address, Recordable recordable)
        {
            if (this.masterList.ContainsKey(address))
                throw new InvalidOperationException("Recordable Already Exists in List");

            if (this.pendingQueue.ContainsKey(recordable))
                throw new InvalidOperationException("Recordable Already Exists in Pending Queue");

            this.masterList[address] = recordable;
        }

        /// <summary>
        /// Deletes a recordable for good and drops its supplement entries, unlike Release, which
        /// stages them for a later Update.
        /// </summary>
        public void Remove(UInt32 address)
        {
            if (!this.masterList.ContainsKey(address))
                throw new InvalidOperationException("Recordable Does Not Exist at Address");

            this.masterList.Remove(address);

            this.supplements.ForEach(x =>
            {
                if (x.Exists(address))
                    x.Remove(address);
            });

        }

        /// <summary>
        /// First step of a move: parks the recordable under its current address and lets each
        /// supplement stage the value held at that address.
        /// </summary>
        public void Release(UInt32 address)
        {
            if (!this.masterList.ContainsKey(address))
                throw new InvalidOperationException("Recordable Does Not Exist at Address");

            Recordable cRecord = this.masterList[address];
            this.masterList.Remove(address);

            this.pendingQueue[cRecord] = address;

            this.supplements.ForEach(x =>
            {
                x.OnRelease(address);
            });
        }

        /// <summary>
        /// Second step of a move: the recordable must have been released and the target address
        /// must be free. Example: Release(0x100) then Update(rec, 0x200) places rec at 0x200, moves
        /// staged supplement values from 0x100 to 0x200, and raises OnUpdate(0x100, 0x200).
        /// </summary>
        public void Update(Recordable recordable, UInt32 address)
        {
            if (!this.pendingQueue.ContainsKey(recordable))
                throw new InvalidOperationException("Recordable Not in Pending Queue");

            if (this.masterList.ContainsKey(address))
                throw new InvalidOperationException("Address Already Occupied in List");

            this.masterList[address] = recordable;

            UInt32 sourceAddress = this.pendingQueue[recordable];
            this.pendingQueue.Remove(recordable);

            this.supplements.ForEach(x =>
            {
                x.OnUpdate(sourceAddress, address);
            });

            // Subscribers hear of the move only after the master list, the pending queue and the
            // supplements all show the new address.
            if (this.OnUpdate != null)
                this.OnUpdate(sourceAddress, address);

        }

        #endregion
    }
}
