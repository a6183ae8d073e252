/*
 * Manages an offset table followed by the child blocks it points to, with every offset relative to
 * the group's base address. The table has offsetCount entries of offsetSize bytes (2 or 4) and
 * starts offsetOffset bytes in. A zero entry is an empty slot, and several slots may share one
 * child. Loading reads the table and sizes each child by the gap to the next offset or to end;
 * AddBlock appends after the last child. After edits, UpdateBaseData packs children back to back
 * behind the table and UpdateAddress gives each child its absolute address, ready for WriteData or
 * GetData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.GameData;

namespace ObreLor.Data
{
    public class CompositeDataGroup
    {
        uint address;
        /// <summary>
        /// Absolute start of the table, equal to address plus offsetOffset; kept in step by
        /// UpdateAddress.
        /// </summary>
        uint offsetAddress;
        int offsetOffset;
        int offsetSize;
        /// <summary>
        /// Table bytes plus every child's Size; GetData allocates exactly this many bytes.
        /// </summary>
        int size;
        int offsetCount;
        /// <summary>
        /// Both delegates are set only for offsetSize 2 or 4 and stay null for any other size.
        /// </summary>
        Func<uint, uint> dataRead;
        Action<uint, uint> dataWrite;
        GameSpec gameSpec;
        /// <summary>
        /// Keyed by child offset relative to address, not by slot.
        /// </summary>
        Dictionary<uint, CompositeData> dataMap = new Dictionary<uint, CompositeData>();
        /// <summary>
        /// Child offsets in ascending layout order; positions in this list are what GetIndex,
        /// GetBlockByIndex and RemoveBlockByIndex use, not slot numbers.
        /// </summary>
        List<uint> sortedList = new List<uint>();
        /// <summary>
        /// Called with the child's absolute start and end while loading; null in groups created
        /// empty.
        /// </summary>
        Func<uint, uint, CompositeData> createNewChild;
        /// <summary>
        /// One entry per slot holding a child offset, with zero for an empty slot.
        /// </summary>
        List<uint> masterOffsets = new List<uint>();
        bool modifyingData = false;
        /// <summary>
        /// When false, slot 0 is neither filled by AddBlock nor counted as free, and list position
        /// 0 cannot be removed by index.
        /// </summary>
        bool allowZeroIndex;


        public int Size
        {
            get { return size; }
        }

        public int SlotsAvailable
        {
            get { return GetSlotsAvailable(); }
        }


        public List<uint> MasterOffsets
        {
            get { return masterOffsets; }
        }

        public int ChildCount
        {
            get { return dataMap.Count; }
        }
        
        public CompositeDataGroup(GameSpec spec, uint address, int offsetSize, int offsetCount, uint end, Func<uint, uint, CompositeData> newChildMethod, 
            int offsetOffset, bool allowZeroIndex = false)
        {
            this.address = address;
            // InitDataMethods must run before LoadData, which reads every table entry through
            // dataRead.
            this.offsetAddress = address + ((uint)offsetOffset);
            this.offsetOffset = offsetOffset;
            this.offsetSize = offsetSize;
            this.offsetCount = offsetCount;
            this.createNewChild = newChildMethod;
            this.allowZeroIndex = allowZeroIndex;
            this.gameSpec = spec;
            this.InitDataMethods();
            this.LoadData(end);
        }

        public CompositeDataGroup(GameSpec spec,  int offsetSize, int offsetCount, int offsetOffset, bool allowZeroIndex = false)
        {
            this.offsetOffset = offsetOffset;
            this.offsetSize = offsetSize;
            this.offsetCount = offsetCount;
            this.allowZeroIndex = allowZeroIndex;
            this.gameSpec = spec;
            this.InitDataMethods();
            this.InitNew();
        }

        /// <summary>
        /// The new group starts from InitNew, then receives copies of the children under the same
        /// offsets, the same slot table and the same size; its address stays zero, so UpdateAddress
        /// must run before WriteData.
        /// </summary>
        public CompositeDataGroup GetCopy(GameSpec targetSpec)
        {
            var newGroup = new CompositeDataGroup(targetSpec, offsetSize, offsetCount, offsetOffset, allowZeroIndex);

            for (int i = 0; i < sortedList.Count; i++)
            {
                var newData = dataMap[sortedList[i]].GetCopy(targetSpec);
                newGroup.dataMap[sortedList[i]] = newData;
            }

            newGroup.masterOffsets.Clear();
            newGroup.masterOffsets.AddRange(masterOffsets);
            newGroup.sortedList.Clear();
            newGroup.sortedList.AddRange(sortedList);
            newGroup.size = size;
            return newGroup;
        }
        
        /// <summary>
        /// The read and write delegates go through gameSpec.Data, so they act on that spec's data
        /// at absolute addresses.
        /// </summary>
        private void InitDataMethods()
        {
            if (offsetSize == 2)
            {
                dataRead = new Func<uint, uint>((x) => gameSpec.Data.Get16(x));
                dataWrite = new Action<uint, uint>((x,y) => gameSpec.Data.Set16(x, (ushort)y));
            }
            else if (offsetSize == 4)
            {
                dataRead = new Func<uint, uint>((x) => gameSpec.Data.Get32(x));
                dataWrite = new Action<uint, uint>((x, y) => gameSpec.Data.Set32(x,y));
            }
        }

        /// <summary>
        /// Example: offsetCount 4, offsetSize 2 and offsetOffset 4 give four empty slots and a size
        /// of 12.
        /// </summary>
        private void InitNew()
        {
            address = uint.MinValue;
            offsetAddress = uint.MinValue;
            createNewChild = null;
            for (int i = 0; i < offsetCount; i++)
            {
                masterOffsets.Add(uint.MinValue);
            }
            size = (masterOffsets.Count * offsetSize) + offsetOffset;
        }

        public int AddBlock(CompositeData child, int index = -1)
        {
            // An explicit index beyond the table throws from the list indexer before this check
            // can apply.
            if(index >= 0 && masterOffsets[index] != uint.MinValue) { throw new System.ArgumentException("Index already exists"); }
            uint offset;
            if (index == -1)
            {
                // With index -1, the first empty slot is taken, starting at 1 unless
                // allowZeroIndex is set.
                for (int i = allowZeroIndex  ? 0 : 1; i < offsetCount; i++)
                {
                    if (masterOffsets[i] == uint.MinValue)
                    {
                        index = i;
                        break;
                    }
                }
                if(index == -1) { throw new System.ArgumentException("No free offset slot exists"); }
            }
            // Appends after the last entry of sortedList, which relies on that list being in
            // ascending offset order. Example: with 4-byte entries, 3 slots and offsetOffset 0,
            // the first child goes at 12; if it is 20 bytes long, the next goes at 32.
            if (sortedList.Count > 0)
            {
                var lastData = dataMap[sortedList[sortedList.Count - 1]];
                offset = sortedList[sortedList.Count - 1] + (uint)lastData.Size;
            }
            else
            {
                offset = (uint)((offsetSize * offsetCount) + offsetOffset);
            }
            masterOffsets[index] = offset;
            dataMap[offset] = child;
            sortedList.Add(offset);
            child.AddIndex(index);
            size += child.Size;

            return index;
        }

        private void LoadData(uint end)
        {

            // Example: entries 12, 0 and 30 with end minus address equal to 50 give sorted offsets
            // 12 and 30 and sizes 18 and 20; slot 1 stays empty and size ends at 12 + 18 + 20 =
            // 50.
            uint offset = 0;
            var sortedSet = new HashSet<uint>();
            List<uint> sortedOffsetList;
            Dictionary<uint, int> sortedSize = new Dictionary<uint,int>();

            // This starting size leaves out offsetOffset, unlike InitNew.
            size = offsetSize * offsetCount;


            for (int i = 0; i < offsetCount; i++)
            {
                offset = dataRead((uint)(offsetSize * i) + offsetAddress);
                if (!sortedSet.Contains(offset))
                {
                    sortedSet.Add(offset);
                }
                masterOffsets.Add(offset);
            }

            sortedOffsetList = sortedSet.ToList();
            // Zero marks an empty slot, so it never becomes a child.
            sortedOffsetList.RemoveAll(x => x == 0);
            sortedOffsetList.Sort();
            sortedList.AddRange(sortedOffsetList);

            // When end equals address, no upper bound is appended, so the highest offset gets no
            // size entry and the lookup below throws KeyNotFoundException.
            if (end != address)
            {
                sortedOffsetList.Add(end - address);
            }

            for (int i = 0; i < sortedOffsetList.Count - 1; i++)
            {
                sortedSize[sortedOffsetList[i]] =(int)( sortedOffsetList[i + 1] - sortedOffsetList[i]);
            }

            for (int i = 0; i < masterOffsets.Count; i++)
            {
                offset = masterOffsets[i];
                if (offset != 0)
                {
                    // Slots sharing an offset create the child only once, but each slot number is
                    // added to its Indexes.
                    if (!dataMap.ContainsKey(offset))
                    {
                        CompositeData child = createNewChild((uint)(offset + address),  (uint)(offset + address + sortedSize[offset]));
                        dataMap[offset] = child;
                        size += sortedSize[offset];
                    }
                    dataMap[offset].AddIndex(i);
                }
            }

        }

        public void WriteData()
        {
            if(address == 0) { throw new System.InvalidOperationException("Address cannot be 0"); }
            // Only 2- and 4-byte entries are written; for any other size only the children are
            // written.
            switch (offsetSize)
            {
                case 2:
                    for (int i = 0; i < masterOffsets.Count; i++)
                        dataWrite(offsetAddress + (uint)(offsetSize * i), (ushort)masterOffsets[i]);
                    break;
                case 4:
                    for (int i = 0; i < masterOffsets.Count; i++)
                        dataWrite(offsetAddress + (uint)(offsetSize * i), masterOffsets[i]);
                    break;
            }

            // Children are written in dictionary order, which is harmless because each writes at
            // its own address.
            foreach (uint key in dataMap.Keys)
            {
                dataMap[key].WriteData();
            }
        }

        public uint GetOffset(int index)
        {
            return masterOffsets[index];
        }

        public int GetIndex(uint offset)
        {
            // Returns a position in sortedList, not a slot number.
            if(sortedList.IndexOf(offset) == -1) { throw new System.ArgumentException("Index does not exist for this group"); }
            return sortedList.IndexOf(offset);
        }

        /// <summary>
        /// Repacks children in ascending offset order straight after the table. Example: a 12-byte
        /// table and children of 10 and 6 bytes at 12 and 40 move to 12 and 22, every slot that
        /// pointed at 40 becomes 22, and size becomes 28. Children already removed have had their
        /// slots zeroed, so they leave no gap.
        /// </summary>
        private void UpdateBaseData()
        {

            var newDataMap = new Dictionary<uint, CompositeData>();
            var newAddresses = new List<uint>(); //in relation to the group
            var sortedDataMapKeys = dataMap.Keys.ToList();
            uint currentAddress;
            sortedDataMapKeys.Sort();

            // Children start after offsetOffset plus the table, while size below counts only the
            // table.
            currentAddress = (uint)(offsetCount * offsetSize) + (uint)offsetOffset;

            for(int i = 0; i < sortedDataMapKeys.Count;i++)
            {
                newAddresses.Add(currentAddress);
                currentAddress += (uint)dataMap[sortedDataMapKeys[i]].Size;
            }
            size = offsetSize * offsetCount;
            for (int i = 0; i < sortedDataMapKeys.Count; i++)
            {
                uint oldOffset = sortedDataMapKeys[i];
                uint newAddress = newAddresses[i];
                newDataMap[newAddress] = dataMap[oldOffset];
                size += newDataMap[newAddress].Size;
                if (oldOffset != newAddress)
                {
                    // Each slot number recorded in the child's Indexes is rewritten, so slots
                    // sharing a child stay together.
                    foreach (int y in newDataMap[newAddress].Indexes)
                    {
                        masterOffsets[y] = newAddress;
                    }
                }
            }

            dataMap = newDataMap;
            sortedDataMapKeys = dataMap.Keys.ToList();
            sortedList.Clear();
            sortedList.AddRange(sortedDataMapKeys.ToArray());
        }

        /// <summary>
        /// Example: address 0x1000, offsetOffset 0 and a 12-byte table put the first child at
        /// 0x100C and the next at 0x100C plus the first child's Size.
        /// </summary>
        public void UpdateAddress(uint newAddress)
        {
            address = newAddress;
            offsetAddress = address +(uint) offsetOffset;
            uint currentAddress = (uint)masterOffsets.Count * (uint)offsetSize + address + (uint)offsetOffset;
            for (int i = 0; i < sortedList.Count; i++)
            {
                CompositeData currData;
                currData = dataMap[sortedList[i]];
                currData.SetAddress(currentAddress);
                currentAddress += (uint)currData.Size;
            }
        }

        public void BeginModifyData()
        {
            modifyingData = true;
        }

        /// <summary>
        /// Repacking must come first so that UpdateAddress walks the rebuilt sortedList.
        /// </summary>
        public void ModifyDataComplete()
        {
            modifyingData = false;
            UpdateBaseData();
            UpdateAddress(address);
        }

        public void ConfirmModify()
        {
            if(!modifyingData) { throw new System.InvalidOperationException("Must use BeginModifyData before modifying data"); }
        }

        /// <summary>
        /// The table fills bytes from 0 upward, with each entry passed through RomData.Rotate16 or
        /// Rotate32, and is followed by each child's bytes in sortedList order.
        /// </summary>
        public byte[] GetData()
        {
            byte[] data;
            int currentOffset;
            data = new byte[size];
            currentOffset = masterOffsets.Count * offsetSize;
            switch (offsetSize)
            {
                case 2:
                    var shortBuffer = new ushort[masterOffsets.Count];

                    for (int i = 0; i < masterOffsets.Count; i++)
                    {
                        shortBuffer[i] = RomData.Rotate16((ushort)masterOffsets[i]);
                    }
                    Buffer.BlockCopy(shortBuffer, 0, data, 0, currentOffset);
                    break;

                case 4:
                    var tempBuffer = new uint[masterOffsets.Count];
                    int counter = 0;
                    masterOffsets.ForEach(x =>
                    {
                        tempBuffer[counter] = RomData.Rotate32(x);
                        counter++;
                    });
                    Buffer.BlockCopy(tempBuffer, 0, data, 0, currentOffset);
                    break;
            }
            for (int i = 0; i < sortedList.Count; i++)
            {
                byte[] itemBytes = dataMap[sortedList[i]].GetData();
                Buffer.BlockCopy(itemBytes, 0, data, currentOffset, itemBytes.Length);
                currentOffset += itemBytes.Length;
            }

            return data;
        }

        public CompositeData GetBlockByOffset(uint offset)
        {
            if(!dataMap.ContainsKey(offset)) { throw new System.ArgumentException("Invalid Offset"); }
            return dataMap[offset];
        }

        public CompositeData GetBlockByIndex(int index)
        {
            if((index >= sortedList.Count) || (index < 0)) { throw new System.ArgumentException("Invalid Index"); }
            return dataMap[sortedList[index]];
        }

        /// <summary>
        /// Replaces the child under an offset without touching slot entries, sortedList or size;
        /// UpdateBaseData later applies the new child's Size.
        /// </summary>
        public void SetBlockByOffset(uint offset, CompositeData data)
        {
            ConfirmModify();
            dataMap[offset] = data;
        }

        public void SetBlockByIndex(int index, CompositeData data)
        {
            ConfirmModify();
            if((index >= sortedList.Count) || (index < 0)) { throw new System.ArgumentException("Invalid Index"); }
            // The replacement takes over the old child's slot numbers so that UpdateBaseData
            // rewrites those slots.
            data.Indexes.Clear();
            data.Indexes.AddRange(dataMap[sortedList[index]].Indexes);
            SetBlockByOffset(sortedList[index], data);
        }

        public void RemoveBlockByOffset(uint offset)
        {
            ConfirmModify();
            if(!dataMap.ContainsKey(offset)) { throw new System.ArgumentException("Invalid Offset"); }
            // Every slot that pointed at the child is emptied; sortedList and size are left for
            // the caller and UpdateBaseData.
            foreach (int index in dataMap[offset].Indexes)
            {
                masterOffsets[index] = 0;
            }
            dataMap.Remove(offset);
        }

        public void RemoveBlockByIndex(int index)
        {
            // Range checks run before ConfirmModify inside RemoveBlockByOffset, and the list entry
            // is dropped only after the map removal succeeds.
            if ( (index >= sortedList.Count) || ( index < 0 ) || ( ! allowZeroIndex && index == 0 ) ){
                throw new ArgumentException("Invalid Index");
            }
            RemoveBlockByOffset(sortedList[index]);
            sortedList.RemoveAt(index);
        }

        private int GetSlotsAvailable()
        {
            // Slot 0 is not counted unless allowZeroIndex is set, matching the search in AddBlock.
            int x = allowZeroIndex ? 0 : 1;
            int count = 0;

            for (; x < masterOffsets.Count; x++)
            {
                if (masterOffsets[x] == 0) count++;
            }
            return count;
        }

        /// <summary>
        /// Checks the slot count, then adds each needed size in turn. Example: size 100 with
        /// maxOffset 120 and sizes 10 and 15 gives 110, which fits, then 125, which does not, so
        /// the result is false.
        /// </summary>
        public bool SlotsSizeAvailable(int maxOffset, int neededSlots, int[] neededSizes)
        {
            if (size > maxOffset)
            {
                return false;
            }

            if (GetSlotsAvailable() < neededSlots)
            {
                return false;
            }

            int offset = size;
            for (int x = 0; x < neededSizes.Length; x++)
            {
                offset += neededSizes[x];
                if (offset > maxOffset)
                {
                    return false;
                }
            }
            return true;
        }


    }
}
