/*
 * Abstract base for side tables that attach one string to each address, with a reverse map from
 * string to address so that entries stay one-to-one. It follows moves driven by RecordableMap:
 * OnRelease moves an address's value into a staging queue, and OnUpdate restores it under the new
 * address. Subclasses supply Key and may override the methods that change entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObreLor.Records
{
    public abstract class RecordableSupplement
    {
        #region Key area

        public abstract string Key { get; }

        #endregion

        #region Values Area

        /// <summary>
        /// Builds a new list on each read, so callers can change the supplement while iterating the
        /// result.
        /// </summary>
        public List<KeyValuePair<UInt32, String>> GetValues { get { return this.masterList.ToList(); } }

        protected Dictionary<UInt32, String> masterList = new Dictionary<uint, string>();

        /// <summary>
        /// Inverse of masterList, from value to address.
        /// </summary>
        protected Dictionary<String, UInt32> reverseAddressMap = new Dictionary<string, uint>();

        /// <summary>
        /// Values taken out by OnRelease, keyed by the released address, held until OnUpdate gives
        /// them a new address.
        /// </summary>
        private Dictionary<UInt32, String> stagingQueue = new Dictionary<uint, string>();

        public int ValueCount { get { return this.masterList.Count; } }

        public RecordableSupplement()
        { }

        public virtual void Clear()
        {
            this.masterList.Clear();
            this.reverseAddressMap.Clear();
            this.stagingQueue.Clear();
        }

        public UInt32 GetAddress(string key)
        {
            if (!this.reverseAddressMap.ContainsKey(key))
                throw new InvalidOperationException("Address Does Not Exist");

            return this.reverseAddressMap[key];
        }
        public UInt32[] GetKeys()
        {
            return this.masterList.Keys.ToArray();
        }

        public virtual void Remove(UInt32 address)
        {
            if (!this.masterList.ContainsKey(address))
                throw new InvalidOperationException("RecordableSupplement: Cannot Remove. Address Does Not Exist");

            // The reverse entry goes first because its key is read from masterList, and the next
            // line deletes that entry.
            this.reverseAddressMap.Remove(this.masterList[address]);
            this.masterList.Remove(address);
        }

        public virtual String Get(UInt32 address)
        {
            if (!this.masterList.ContainsKey(address))
                throw new InvalidOperationException("Address Does Not Exist");

            return this.masterList[address];
        }

        /// <summary>
        /// Rejects both an occupied address and a value already used at another address, keeping
        /// the two maps one-to-one.
        /// </summary>
        public virtual void Set(UInt32 address, String value)
        {
            if (this.masterList.ContainsKey(address))
                throw new InvalidOperationException("RecordableSupplement: Cannot Set. Already Occupied");

            if (this.reverseAddressMap.ContainsKey(value))
                throw new InvalidOperationException("RecordableSupplement: Cannot Set. Key Already Occupied");

            this.masterList[address] = value;
            this.reverseAddressMap[value] = address;
        }

        /// <summary>
        /// Only masterList loses the entry. reverseAddressMap still maps the value to the old
        /// address until OnUpdate rewrites it, so Exists(string) and GetAddress still find it in
        /// between.
        /// </summary>
        public virtual void OnRelease(UInt32 sourceAddress)
        {
            if (this.masterList.ContainsKey(sourceAddress))
            {
                this.stagingQueue[sourceAddress] = this.masterList[sourceAddress];
                this.masterList.Remove(sourceAddress);
            }
        }

        public bool Exists(UInt32 address)
        {
            return this.masterList.ContainsKey(address);
        }

        public bool Exists(String key)
        {
            return this.reverseAddressMap.ContainsKey(key);
        }

        /// <summary>
        /// UInt32.MaxValue is refused as a source address. Example: after OnRelease(0x100) has
        /// staged "A", OnUpdate(0x100, 0x200) sets masterList[0x200] to "A" and points "A" at
        /// 0x200. An address with nothing staged is ignored.
        /// </summary>
        public virtual void OnUpdate(UInt32 oldAddress, UInt32 newAddress)
        {
            if (oldAddress == UInt32.MaxValue)
                throw new InvalidOperationException("Old Address is invalid");

            if (this.stagingQueue.ContainsKey(oldAddress))
            {
                this.masterList[newAddress] = this.stagingQueue[oldAddress];
                this.reverseAddressMap[this.masterList[newAddress]] = newAddress;
                this.stagingQueue.Remove(oldAddress);
            }
        }

        #endregion
    }
}
