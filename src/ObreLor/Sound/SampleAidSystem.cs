/*
 * Models a program's sample aid data. SampleAidMap is a table of 32-bit pointers; each non-zero
 * pointer leads to a SampleAidMaster, and the position of each pointer in the table is kept. Each
 * master owns a SampleAidGroupSet, whose 128 16-bit offsets point to SampleAidGroup runs of
 * 12-byte SampleAid entries. When a map or master is relocated, it rewrites its own bytes and the
 * pointers that refer to it. SampleBlock covers a raw block of a given length in user space.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.Data;
using ObreLor.Records;
using ObreLor.GameData;

namespace ObreLor.Sound
{
    /// <summary>
    /// Represents sample aid data stored as a group
    /// </summary>
    public class SampleAidGroupSet : CompositeData
    {
        /// <summary>
        /// The size is taken from the composite group built in Load, so it depends on Load having
        /// run.
        /// </summary>
        public override int Size
        {
            get { return dataGroup.Size; }
        }

        protected override Type childType
        {
            get { return typeof(SampleAidGroup); }
        }

        public SampleAidGroupSet(GameSpec spec, uint start, uint end)
            : base(spec, start, end, null)
        {
            // Both constructors mark the set as a master.
            isMaster = true;
        }

        public SampleAidGroupSet(GameSpec spec, Boolean create = false)
            : base(spec, create)
        {
            isMaster = true;
        }

        public bool SlotsSizeAvailable(int neededSlots, int[] neededSizes)
        {
            // Forwards the request to the composite group. The 0xFFFF argument is passed through
            // as it stands.
            return dataGroup.SlotsSizeAvailable(0xFFFF, neededSlots, neededSizes);
        }

        /// <summary>
        /// Finds the end of the set by reading the 128 16-bit offsets, which are relative to
        /// address, and walking the group at the largest offset to its 0xFFFF marker. Example: with
        /// address 0x1000 and offsets {0, 0x40, 0x100}, the walk starts at 0x1100. If the entries
        /// at 0x1100 and 0x110C are not 0xFFFF but 0x1118 is, end becomes 0x111A.
        /// </summary>
        private void GetEnd()
        {
            List<UInt16> pointers = new List<ushort>();
            for (int i = 0; i < 128; i++)
            {
                pointers.Add(gameSpec.Data.Get16(address, i * 2));
            }

            // Zero offsets are unused slots. They are dropped so that they cannot win the sort.
            pointers.RemoveAll(delegate(UInt16 x) { return x == 0; });
            pointers.Sort();

            end = 0x0;
            if (pointers.Count > 0)
            {
                UInt32 lastOffset = pointers[pointers.Count - 1] + address;

                UInt16 next = gameSpec.Data.Get16(lastOffset, 0);
                while (next != 0xFFFF)
                {
                    // Each aid entry is 12 bytes long, so the walk steps from one entry start to
                    // the next.
                    lastOffset += 12;
                    next = gameSpec.Data.Get16(lastOffset, 0);
                }

                // The extra 2 bytes include the 0xFFFF terminator in the range.
                end = lastOffset + 2;
            }
            else
            {
                // When every offset is zero, there is no group data, so the range is empty.
                end = address;
            }
        }

        public override uint GetOffset(int index)
        {
            throw new System.InvalidOperationException("This function is not allowed for EffectNode");
        }

        protected override void Create()
        {
        }

        protected override void Load()
        {
            GetEnd();

            // The end must be computed before the composite group is built. The 0x80 count matches
            // the 128 offsets read in GetEnd, and each child range is turned into a SampleAidGroup
            // through CreateChild.
            dataGroup = new CompositeDataGroup(gameSpec, address, 2, 0x80, end,
                new Func<uint, uint, CompositeData>(CreateChild), 0, true);
        }

        public override byte[] GetData()
        {
            return dataGroup.GetData();
        }

        /// <summary>
        /// Each child gets this set as its parent.
        /// </summary>
        protected CompositeData CreateChild(uint newAddress, uint newEnd)
        {
            return new SampleAidGroup(gameSpec, newAddress, newEnd, this);
        }

        public int AddSampleAidGroup(SampleAidGroup aidGroup, int index = -1)
        {
            return dataGroup.AddBlock(aidGroup, index);
        }

        public override CompositeData GetCopy(GameSpec newGame)
        {
            // The copy is created empty and then receives a copy of the group made by GetCopy.
            SampleAidGroupSet newSampleAidGroupSet = new SampleAidGroupSet(newGame, true);
            newSampleAidGroupSet.dataGroup = dataGroup.GetCopy(newGame);
            return newSampleAidGroupSet;
        }

        /// <summary>
        /// Returns null on any failure of the lookup or the cast, so callers must check for null
        /// instead of catching.
        /// </summary>
        public SampleAidGroup GetSampleAidGroup(int index)
        {
            try
            {
                return (SampleAidGroup)dataGroup.GetBlockByIndex(index);
            }
            catch
            {
                return null;
            }
        }

        public override void WriteData()
        {
            dataGroup.WriteData();
        }
    }

    /// <summary>
    /// Contains all sample aids for a specific program
    /// </summary>
    public class SampleAidMap : Recordable
    {
        static bool maintainData = false;
        public override bool MaintainData
        {
            get { return maintainData; }
        }

        MappedRecordableList recordableList;
        public MappedRecordableList RecordableList
        {
            get
            {
                return recordableList;
            }
        }

        /// <summary>
        /// Loads the pointer table right away, so the masters exist as soon as the map is built.
        /// </summary>
        public SampleAidMap(GameSpec spec, uint address, int addressCount)
            : base(spec, address, true)
        {
            LoadAllGroups(addressCount);
        }

        /// <summary>
        /// A map is created only when MasterList has nothing at the address. The object returned is
        /// whatever MasterList holds there. InitializeRecord runs only while base records are being
        /// created.
        /// </summary>
        public static SampleAidMap GetRecordable(GameSpec spec, uint address, int addressCount)
        {
            if (!spec.MasterList.Contains(address))
            {
                SampleAidMap sampleAidMap = new SampleAidMap(spec, address, addressCount);
                if (spec.CreatingBaseRecords)
                    sampleAidMap.InitializeRecord();
            }

            return (SampleAidMap)spec.MasterList.GetRecordable(address);
        }

        /// <summary>
        /// Scans slots 0 to 15 in order and returns the first master whose group set reports room
        /// for the request. Null slots are skipped, and the result is -1 when no slot fits.
        /// </summary>
        public int GetFreeGroupSet(int neededSlots, int[] neededSizes)
        {
            for (int i = 0; i < 16; i++)
            {
                if (GetSampleAidMaster(i) != null && GetSampleAidMaster(i).GroupSet.SlotsSizeAvailable(neededSlots, neededSizes))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Gets all the maps to different banks for a program
        /// </summary>
        public void LoadAllGroups(int addressCount)
        {
            // UpdatePointer is handed to the list so that it can rewrite a single slot.
            recordableList = new MappedRecordableList(gameSpec, UpdatePointer);

            for (int i = 0; i < addressCount; i++)
            {
                UInt32 addr;
                // Slot i is the 32-bit value at address + i*4.
                addr = gameSpec.Data.Get32(address + (uint)(i * 4), 0);
                if (addr != 0)
                {
                    recordableList.AddMap(SampleAidMaster.GetRecordable(gameSpec, addr));
                }
                else
                {
                    // A zero pointer is stored as a null placeholder, so the list indexes still
                    // line up with the table slots.
                    recordableList.AddMap(null);
                }
            }
        }

        public SampleAidMaster GetAidMaster(int index)
        {
            return (SampleAidMaster)recordableList.GetMap(index);
        }

        public SampleAidMaster GetSampleAidMaster(int index)
        {
            return (SampleAidMaster)recordableList.GetMap(index);
        }

        /// <summary>
        /// After the map moves, each master pointer is rewritten at the new location, and the sound
        /// data is given the new map address.
        /// </summary>
        protected override void AfterSetAddress()
        {
            base.AfterSetAddress();

            //Update pointers to this data
            UpdateAddressList(gameSpec, null);

            gameSpec.Sound.UpdateSampleAidPointer(address);
        }

        public void UpdateAddressList(GameSpec spec, Recordable recordable)
        {
            for (int i = 0; i < recordableList.MapCount; i++)
            {
                UpdatePointer(i);
            }
        }

       /// <summary>
       /// Writes the master's current address into slot index*4. Null slots are left untouched, so
       /// their stored zero stays.
       /// </summary>
       public void UpdatePointer(int index)
        {
            SampleAidMaster map = (SampleAidMaster)recordableList.GetMap(index);

            if (map != null)
            {
                gameSpec.Data.Set32(address + (uint)(index * 4), map.Address);
            }
        }

        public override int SizeInBytes
        {
            get
            {
                // Four bytes per slot, null slots included.
                return recordableList.MapCount * 4;
            }
        }

        protected override RecordSpaceGroup spaceGroup
        {
            get
            {
                return gameSpec.RecordMaster.ProgramSpace;
            }
        }

    }

    public class SampleAidMaster : Recordable
    {
        SampleAidGroupSet groupSet;

        public SampleAidGroupSet GroupSet
        {
            get
            {
                return groupSet;
            }
        }

        /// <summary>
        /// The group set is built in the constructor, so GroupSet is available right after
        /// construction.
        /// </summary>
        public SampleAidMaster(GameSpec spec, uint address)
            : base(spec, address, true)
        {
            Load();
        }

        public static SampleAidMaster GetRecordable(GameSpec spec, uint address)
        {
            if (!spec.MasterList.Contains(address))
            {
                SampleAidMaster sampleAidMaster = new SampleAidMaster(spec, address);
                if (spec.CreatingBaseRecords)
                    sampleAidMaster.InitializeRecord();
            }

            return (SampleAidMaster)spec.MasterList.GetRecordable(address);
        }

        private void Load()
        {
            // The end is passed as 0. SampleAidGroupSet computes the real end in Load from the
            // data at address.
            groupSet = new SampleAidGroupSet(gameSpec, address, 0);
        }

        protected override void BufferData()
        {
        }

        /// <summary>
        /// BufferData does nothing, so applying the buffer just writes the group set's current
        /// contents back to the data.
        /// </summary>
        protected override void ApplyBuffer()
        {
            groupSet.WriteData();
        }

        protected override void AfterSetAddress()
        {
            // The group set has to move first, because WriteData writes at the group set's own
            // address.
            groupSet.SetAddress(address);
            ApplyBuffer();
        }

        public override int SizeInBytes
        {
            get
            {
                // The master's record size is the size of its group set.
                return groupSet.Size;
            }
        }

        const bool maintainData = false;
        public override bool MaintainData
        {
            get { return maintainData; }
        }

        protected override RecordSpaceGroup spaceGroup
        {
            get
            {
                return gameSpec.RecordMaster.ProgramSpace;
            }
        }

    }


    /// <summary>
    /// Represents a specific sample aid
    /// </summary>
    public class SampleAid
    {
        /// <summary>
        /// The returned array is the aid's own buffer, so changes made through Data or
        /// RawSampleIndex edit it directly.
        /// </summary>
        private Byte[] data;
        public Byte[] Data
        {
            get { return data; }
        }

        private GameData.GameSpec gameSpec;

        public UInt16 RawSampleIndex
        {
            get
            {
                // A big-endian 16-bit value in bytes 4 and 5. Example: data[4]=0x01 and
                // data[5]=0x23 give 0x0123.
                return (UInt16)((UInt16)((data[4] << 8) & 0xFF00) | (UInt16)((data[5])));
            }
            set
            {
                data[4] = (Byte)((value & 0xFF00) >> 8);
                data[5] = (Byte)(value & 0xFF);
            }
        }

        public SampleAid(GameData.GameSpec spec, Byte[] data)
        {
            gameSpec = spec;
            this.data = data;
        }
    }

   public class SampleBlock : RomDataBlock
    {

        public SampleBlock(GameData.GameSpec spec, uint address, int size) : base(spec, address, true)
        {
            BlockSize = size;
        }

        /// <summary>
        /// A length is required only when no record exists yet at the address. Otherwise the
        /// existing block is returned and the length is ignored.
        /// </summary>
        public static SampleBlock GetRecordable(GameSpec spec, uint address, int length = -1)
        {
            if (!spec.MasterList.Contains(address))
            {
                if (length == -1)
                {
                    // Thrown when the block is new and the caller left length at its default of
                    // -1.
                    throw new ArgumentException("Recordable does not exist. Length is not set");
                }

                spec.Data.Get32(address, 0);
                SampleBlock sampleBlock = new SampleBlock(spec, address, length);
                if (spec.CreatingBaseRecords)
                    sampleBlock.InitializeRecord();
            }

            return (SampleBlock)spec.MasterList.GetRecordable(address);
        }

        protected override RecordSpaceGroup spaceGroup
        {
            get
            {
                return gameSpec.RecordMaster.UserSpace;
            }
        }

    }


    /// <summary>
    /// Represents a single continuous chunk of sample aid data
    /// </summary>
    public class SampleAidGroup : CompositeData
    {
        /// <summary>
        /// Set when the run ends on the 0xFF marker rather than at the range end. It decides
        /// whether Size and GetData include the 2 marker bytes.
        /// </summary>
        private bool hasEndFlag;

        public override int Size
        {
            get
            {
                // Example: 3 entries with an end flag give 3*12 + 2 = 38 bytes.
                return (aidList.Count * 12) + (hasEndFlag ? 0x02 : 0);
            }
        }

        private List<SampleAid> aidList;
        protected override Type childType
        {
            get { return typeof(Byte[]); }
        }

        public override int ChildCount
        {
            get { return aidList.Count; }
        }

        public SampleAidGroup(GameSpec spec, uint start, uint end, SampleAidGroupSet parent)
            : base(spec, start, end, parent)
        {
        }

        public SampleAidGroup(GameSpec spec)
            : base(spec, true)
        {

        }

        public override uint GetOffset(int index)
        {
            return dataGroup.GetOffset(index);
        }

        protected override void Create()
        {
            aidList = new List<SampleAid>();
        }

        protected override void Load()
        {
            aidList = new List<SampleAid>();

            // A range shorter than 2 bytes cannot even hold the end marker, so it is rejected.
            if ((int)(end - address) < 2)
            {
                throw new ArgumentException("Invalid Length");
            }

            uint offset = address;
            UInt32 keyId = gameSpec.Data.Get8(offset, 0);
            hasEndFlag = true;
            // The first byte of each entry is checked for 0xFF before the range end is tested. So
            // a 0xFF byte exactly at end still counts as the marker and leaves hasEndFlag true.
            while (keyId != 0xFF)
            {
                // Reaching end without a marker means the run fills the whole range and has no
                // terminator.
                if (end == offset)
                {
                    hasEndFlag = false;
                    return;
                }

                // A partial entry before end is treated as corrupt data.
                if ((end - offset) < 12)
                {
                    throw new ArgumentException("Invalid Length");
                }
                byte[] rawAid = gameSpec.Data.GetBlock(offset, 12);
                aidList.Add(new SampleAid(gameSpec, rawAid));

                offset += 12;
                keyId = gameSpec.Data.Get8(offset, 0);
            }

        }

        public override Byte[] GetData()
        {
            List<Byte> tempData = new List<byte>();
            for (int i = 0; i < aidList.Count; i++)
            {
                tempData.AddRange(aidList[i].Data);
            }

            if (hasEndFlag)
            {
                // The marker is written as two 0xFF bytes, matching the 2 bytes counted in Size.
                tempData.Add(0xFF);
                tempData.Add(0xFF);
            }

            return tempData.ToArray();
        }

        public void AddSampleAid(SampleAid newAid)
        {
            // ConfirmModifyData runs before the list changes. In RemoveSampleAid it runs even when
            // the index is then rejected.
            ConfirmModifyData();
            aidList.Add(newAid);
        }

        public void RemoveSampleAid(int index)
        {
            ConfirmModifyData();
            if (index >= aidList.Count || index < 0)
                throw new ArgumentException("index is out of range");
            

            aidList.RemoveAt(index);
        }

        public SampleAid GetSampleAid(int index)
        {
            // The list indexer throws ArgumentOutOfRangeException for a bad index. Unlike
            // GetSampleAidGroup, it does not return null.
            return aidList[index];
        }

        public override CompositeData GetCopy(GameSpec newGame)
        {
            // The created copy's aidList comes from Create. Each entry's bytes are cloned, so
            // edits to the copy never touch the source game's aids.
            SampleAidGroup newAidGroup = new SampleAidGroup(newGame);

            for (int i = 0; i < aidList.Count; i++)
            {
                newAidGroup.aidList.Add(new SampleAid(newGame, (Byte[])aidList[i].Data.Clone()));
            }
            newAidGroup.hasEndFlag = hasEndFlag;
            
            return newAidGroup;
        }

        public override void WriteData()
        {
            // Writes the serialized entries and marker at address, overwriting Size bytes from
            // there.
            gameSpec.Data.SetBlock(address, GetData());
        }
    }
}
