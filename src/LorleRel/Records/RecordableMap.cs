/*
 * Keeps the ROM address-to-Recordable table and relocates entries in two steps: Release takes one
 * out and remembers its old address in a pending queue, then Update places it at a new address.
 * Every supplement made by GetSupplement is told of each removal, release and move, and a finished
 * move also raises OnUpdate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using ObreLor.Records;
using ObreLor.User;

using LorleRel.GameRom;
using LorleRel.Records;

namespace LorleRel.Records
{
	//	ROM Offset References (Address)
	public class RecordableMap
	{
		/// <summary>
		/// Raised last in Update, with the old address first and the new one second.
		/// </summary>
		public event Action<uint, uint> OnUpdate;	//	OldAddress, NewAddress
		
		private Dictionary<uint, Recordable> masterList = new Dictionary<uint, Recordable>();
		public Dictionary<uint, Recordable> MasterList
		{
			get { return masterList; }
		}

		/// <summary>
		/// Released recordables awaiting Update, each mapped to the address Release removed it
		/// from.
		/// </summary>
		private Dictionary<Recordable, uint> pendingQueue = new Dictionary<Recordable, uint>();
		private HashSet<Recordable> pendingUpdate = new HashSet<Recordable>();

		public void PendUpdate(Recordable recordable)
		{
			if (!pendingUpdate.Contains(recordable))
				pendingUpdate.Add(recordable);
		}

		public void UpdatePending()
		{
			foreach (Recordable recordable in pendingUpdate)
				recordable.UpdateOnPending();
			pendingUpdate.Clear();
		}

		/// <summary>
		/// Returns the first recordable by ascending address whose bytes overlap offset through
		/// offset + checkSize - 1 and whose address differs from exclude, else null. For example
		/// offset 100 with checkSize 10 covers 100 to 109, so an entry at 95 of size 6, ending at
		/// 100, matches.
		/// </summary>
		public Recordable InsersectsWith(uint offset, int checkSize, uint exclude = 0)
		{
			Recordable intersect = null;

			List<uint> keysIncr = masterList.Keys.ToList();
			keysIncr.Sort();

			for (int i = 0; i < keysIncr.Count; i++)
			{
				Recordable compare = masterList[keysIncr[i]];

				//	Check to see if we're done (Early out ~ No matches found)
				if (offset > compare.Address + compare.SizeInBytes - 1)
					continue;
				// Keys are sorted, so once an entry starts past the checked range no later one can
				// overlap.
				if (offset + checkSize - 1 < compare.Address)
					break;

				if (masterList[keysIncr[i]].Address != exclude)
					return masterList[keysIncr[i]];
			}
			return intersect;
		}
	
		private List<RecordableSupplement> supplements = new List<RecordableSupplement>();
		private Dictionary<string, RecordableSupplement> supplementMap = new Dictionary<string, RecordableSupplement>();
		
		/// <summary>
		/// Each supplement is created once per key and then reused; the list copy is what later
		/// notifications walk.
		/// </summary>
		public RecordableSupplement GetSupplement(string key)
		{
			if (!supplementMap.ContainsKey(key))
			{
				RecordableSupplement supplement = SupplementHandler.GetNewSupplement(key);
				supplementMap[key] = supplement;
				supplements.Add(supplement);
			}
			return supplementMap[key];
		}

		public bool Contains(uint address)
		{
			return masterList.ContainsKey(address);
		}

		public void Clear() 
		{
			masterList.Clear();
			pendingQueue.Clear();

			supplements.Clear();
			supplementMap.Clear();
		}

		public Recordable[] GetAll()
		{
			return masterList.Values.ToArray();
		}

		public Recordable GetRecordable(uint address)
		{
			if (!masterList.ContainsKey(address))
				throw new InvalidOperationException("Recordable Does Not Exist at Address");
			
			return masterList[address];
		}

		public void SetRecordable(uint address, Recordable recordable)
		{
			if (masterList.ContainsKey(address))
				throw new InvalidOperationException("Recordable Already Exists in List");
			
			if (pendingQueue.ContainsKey(recordable))
				throw new InvalidOperationException("Recordable Already Exists in Pending Queue");

			masterList[address] = recordable;
		}

		public void Remove(uint address)
		{
			if (!masterList.ContainsKey(address))
				throw new InvalidOperationException("Recordable Does Not Exist at Address");

			masterList.Remove(address);
			supplements.ForEach(x => {  if (x.Exists(address)) x.Remove(address); });
		}

		public void Release(uint address) 
		{
			if (!masterList.ContainsKey(address))
				throw new InvalidOperationException("Recordable Does Not Exist at Address");

			Recordable recordable = masterList[address];
			masterList.Remove(address);
			// Update for this recordable must follow, since Update throws unless the recordable is
			// in this queue.
			pendingQueue[recordable] = address;
			supplements.ForEach(x => x.OnRelease(address));
		}

		public void Update(Recordable recordable, uint address)
		{
			if (!pendingQueue.ContainsKey(recordable))
				throw new InvalidOperationException("Recordable Not in Pending Queue");

			if (masterList.ContainsKey(address))
				throw new InvalidOperationException("Address Already Occupied in List");

			masterList[address] = recordable;
			uint fromAddress = pendingQueue[recordable];
			pendingQueue.Remove(recordable);
			// Supplements re-key their data before OnUpdate listeners are told.
			supplements.ForEach(x => x.OnUpdate(fromAddress, address));

			if (OnUpdate != null)
				OnUpdate(fromAddress, address);
		}
	}
}
