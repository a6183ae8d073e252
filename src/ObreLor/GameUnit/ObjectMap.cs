/*
 * Keeps a dictionary from ROM addresses to objects of type T and rekeys entries when those objects
 * move to new addresses. Moves are applied at once through UpdateMap, or queued with PendUpdate as
 * parallel old and new lists and applied together by UpdatePending, which passes both lists to
 * UpdateMap and then empties them. The dictionary given to the constructor is the one kept and
 * changed, so anyone holding it sees every rekey and removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.GameUnit
{
    /// <summary>
    /// Maps an unit data structure to an Rom address
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ObjectMap<T>
    {
        private Dictionary<uint, T> map;
        /// <summary>
        /// The old and new pending lists are parallel: index i of each describes one move, so they
        /// must stay the same length for UpdatePending to succeed.
        /// </summary>
        private List<uint> oldPendingAddresses = new List<uint>();
        private List<uint> newPendingAddresses = new List<uint>();
        private GameSpec spec;

        public Dictionary<uint, T> Map
        {
            get
            {
                return map;
            }
        }

        public List<uint> OldPendingAddresses
        {
            get
            {
                return oldPendingAddresses;
            }
        }

        public List<uint> NewPendingAddresses
        {
            get
            {
                return newPendingAddresses;
            }
        }

        public ObjectMap(GameSpec srcSpec, Dictionary<uint, T> srcMap)
        {
            if (srcMap == null)
                throw new InvalidOperationException("srcMap cannot be null");

            this.map = srcMap;
            this.spec = srcSpec;
        }

        /// <summary>
        /// Appends both arrays without comparing their lengths; a mismatch is only caught by
        /// UpdateMap when UpdatePending runs.
        /// </summary>
        public void PendUpdate(uint[] oldAddresses, uint[] newAddresses)
        {
            this.oldPendingAddresses.AddRange(oldAddresses);
            this.newPendingAddresses.AddRange(newAddresses);
        }

        public void PendUpdate(uint oldAddress, uint newAddress)
        {
            this.oldPendingAddresses.Add(oldAddress);
            this.newPendingAddresses.Add(newAddress);
        }

        public void UpdatePending()
        {
            // Both lists are cleared only after UpdateMap returns, so if it throws, the queued
            // moves stay pending.
            this.UpdateMap(this.oldPendingAddresses.ToArray(),
                this.newPendingAddresses.ToArray());

            this.oldPendingAddresses.Clear();
            this.newPendingAddresses.Clear();
        }

        /// <summary>
        /// Throws on an unknown address rather than ignoring it.
        /// </summary>
        public void OnRemoveNode(uint nodeAddress)
        {
            if (!this.map.ContainsKey(nodeAddress))
                throw new ArgumentException("Node address does not exist");
            this.map.Remove(nodeAddress);
        }

        public void UpdateMap(uint oldAddress, uint newAddress)
        {
            this.UpdateMap(new uint[] { oldAddress }, new uint[] { newAddress });
        }

        public void UpdateMap(uint[] oldAddresses, uint[] newAddresses)
        {
            if (oldAddresses == null || newAddresses == null)
                throw new ArgumentException("Addresses cannot be null");

            if (oldAddresses.Length != newAddresses.Length)
                throw new ArgumentException("Address Length Discrepancy");

            // Two passes: every old key is removed before any new key is written. This makes swaps
            // and chains work. Old {A,B} with new {B,A} swaps the two values, and a move A->B is
            // not overwritten by B->C. With duplicate new addresses, the last one wins. A
            // missing or duplicate old address throws before any entry is removed.
            HashSet<uint> seenOld = new HashSet<uint>();
            for (int i = 0; i < oldAddresses.Length; i++)
            {
                if (!this.map.ContainsKey(oldAddresses[i]) || !seenOld.Add(oldAddresses[i]))
                    throw new InvalidOperationException("Address does not exist");
            }

            Dictionary<uint, T> valueBase = new Dictionary<uint,T>();

            for (int i = 0; i < oldAddresses.Length; i++)
            {
                if (!this.map.ContainsKey(oldAddresses[i]))
                    throw new InvalidOperationException("Address does not exist");

                // Example: with old {0x100} and new {0x200}, the value at 0x100 is staged under
                // 0x200 and 0x100 is removed; the next loop writes it back under 0x200.
                valueBase[newAddresses[i]] = this.map[oldAddresses[i]];
                this.map.Remove(oldAddresses[i]);
            }
            for (int i = 0; i < newAddresses.Length; i++)
            {
                this.map[newAddresses[i]] = valueBase[newAddresses[i]];
            }
        }

        public void EnumerateObjects(Action<uint, T> sourceAction)
        {
            // Keys are copied first so the callback can add entries without breaking the loop; a
            // key removed by an earlier callback makes the lookup below throw.
            uint[] keys = this.map.Keys.ToArray();
            for (int i = 0; i < keys.Length; i++)
            {
                sourceAction.Invoke(keys[i], this.map[keys[i]]);
            }
        }

        public T GetObject(uint source)
        {
            // The dictionary indexer throws KeyNotFoundException for an address that is not
            // mapped.
            return this.map[source];
        }
    }
}
