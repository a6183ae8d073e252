/*
 * Manages a sprite group in the game data: a 16-bit entry count minus one, followed by a table of
 * 32-bit pointers to sprite definitions. It also owns a lookup block whose game address is written
 * into every location in lookupAddressOffsets, and an observer rewrites those locations whenever
 * the block moves. LoadGroups wraps the table in a MappedRecordableList of NormalSpriteDef, with
 * null for empty slots. Each change to that list calls UpdatePointer, which rewrites the slot and
 * then, through the SpriteGroupMap, patches other references to that slot as the game's sprite
 * group config allows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.Data;
using ObreLor.GameData;
using ObreLor.GameData.Parameters;
using ObreLor.Records;
using ObreLor.Sprites.JJ;

namespace ObreLor.Sprites
{
    public class SpriteGroup : Recordable
    {
        /// <summary>
        /// This value is written into empty slots, and when loading, both it and 0 are read as an
        /// empty slot.
        /// </summary>
        public static uint ClearAddressPtr = 0x06000100;

        protected MappedRecordableList recordableList;
        private uint[] lookupAddressOffsets;
        private int groupIndex = -1;

        private LookupBlock lookupBlock;
        private RecordableObserver lookupObserver;
        private SpriteGroupMap _groupMap;
        /// <summary>
        /// The flag is static, so every group reports the same MaintainData value.
        /// </summary>
        private static bool maintainData = false;

        public override bool MaintainData { get { return maintainData; } }
        public int GroupIndex { get { return groupIndex; } }
        public MappedRecordableList RecordableList { get { return recordableList; } }
        protected override RecordSpaceGroup spaceGroup { get { return gameSpec.RecordMaster.ProgramSpace; } }
        public LookupBlock LookupBlock { get { return lookupBlock; } }
        /// <summary>
        /// Converts the lookup block's data address to its in-game form through SpriteHandler.
        /// </summary>
        private uint gameLookupAddress { get { return SpriteHandler.LookupFromReal(lookupBlock.Address); } }

        //the address of the lookup block in game
        public uint GameLookupAddress { get { return gameLookupAddress; } }

        private uint realLookupAddress { get { return lookupBlock.Address; } }

        //the address of the lookup block's data
        public uint RealLookupAddress { get { return realLookupAddress; } }

        /// <summary>
        /// The map is fetched from the game spec only on first use and then cached.
        /// </summary>
        private SpriteGroupMap GroupMap { get { if (_groupMap == null) _groupMap = gameSpec.SpriteGroupMap; return _groupMap; } }


        /// <summary>
        /// The lookup block is found from the value already stored at the first pointer location,
        /// so updateOffset is false. LoadGroups runs afterwards because every sprite definition is
        /// created with gameLookupAddress.
        /// </summary>
        public SpriteGroup(GameSpec spec, int index, uint address, uint[] newLookupAddressOffsets) : base(spec, address, true)
        {
            groupIndex = index;
            lookupAddressOffsets = newLookupAddressOffsets;

            ChangeLookupBlock(LookupBlock.GetRecordable(spec, SpriteHandler.LookupFromGame(spec.Data.Get32(newLookupAddressOffsets[0]))), false);

            LoadGroups();

        }

        /// <summary>
        /// Replaces the observer so later moves of the new block are tracked. With updateOffset
        /// true it simulates a move to the block's current address, which rewrites every pointer
        /// location at once.
        /// </summary>
        public void ChangeLookupBlock(LookupBlock srcLookupBlock,bool updateOffset = true)
        {
            lookupBlock = srcLookupBlock;
            lookupObserver = new RecordableObserver(lookupBlock, new RecordableMove(OnLookupBlockMove), this);
            
            if (updateOffset)
            {
                RecordableMoveParams p = new RecordableMoveParams(0, lookupBlock.Address);
                this.OnLookupBlockMove(this.gameSpec, p);
            }
        }

        /// <summary>
        /// The same converted address is written into every registered location, so they all keep
        /// pointing at one block.
        /// </summary>
        public void OnLookupBlockMove(GameSpec spec, RecordableMoveParams p)
        {
            for (int i = 0; i < lookupAddressOffsets.Length; i++)
            {
                spec.Data.Set32(lookupAddressOffsets[i],
                                SpriteHandler.LookupFromReal(p.ToAddress)
                );
            }
        }

        private void LoadGroups()
        {
            // The stored value is the count minus one; a stored 4 means 5 pointers are read
            // starting at address + 2.
            ushort count = (ushort)(gameSpec.Data.Get16(address, 0) + 1);
            uint[] valueList = dataSource.GetAddressList(address + 2, count).ToArray();
            recordableList = new MappedRecordableList(gameSpec, (x) => { UpdatePointer(x); });

            for (int i = 0; i < count; i++)
            {
                NormalSpriteDef currentDef;
                var baseAddr = valueList[i];
                
                // Empty slots are kept as null so that list indices stay equal to table slot
                // indices.
                if (baseAddr == ClearAddressPtr || baseAddr == 0)
                {
                    recordableList.AddMap(null);
                }
                else
                {
                    currentDef = NormalSpriteDef.GetRecordable(gameSpec, baseAddr, gameLookupAddress, false, true);
                    
                    // The for-loop variable i is a single variable shared by all iterations, so it
                    // is passed through an immediately invoked Func to fix each slot's index in
                    // its closure. The action clears its slot with update on, then removes itself
                    // so it runs only once.
                    currentDef.SetClearAction(new Func<int, Action>((x) =>
                    {
                        Action clearAction = null;
                        clearAction = () =>
                        {
                            recordableList.ClearMap(x, true, false);
                            currentDef.RemoveClearAction(clearAction);
                        };
                        return clearAction;
                    })(i));

                    recordableList.AddMap(currentDef);
                }
            }
        }

        /// <summary>
        /// Replacing the entry triggers UpdatePointer through the list callback, which writes the
        /// new pointer into the table.
        /// </summary>
        public void LoadSprite(int index,uint newSpriteAddress)
        {
            recordableList.ReplaceMap(index, NormalSpriteDef.GetRecordable(gameSpec, newSpriteAddress, gameLookupAddress, false, true));
        }

        public void AssignObservers()
        {
        }

        /// <summary>
        /// Keeps at most one group per address in the master list, relying on construction to
        /// register the new group there.
        /// </summary>
        public static SpriteGroup GetRecordable(GameSpec spec, int index, uint address, uint[] newLookupAddressOffsets)
        {
            if(!spec.MasterList.Contains(address))
                new SpriteGroup(spec, index, address, newLookupAddressOffsets);
            return (SpriteGroup)spec.MasterList.GetRecordable(address);
        }

        public NormalSpriteDef GetSprite(int index)
        {
            return (NormalSpriteDef)(this.recordableList.GetMap(index));
        }

        /// <summary>
        /// Returns the index the sprite takes, which is the count before it was added.
        /// </summary>
        public int AddSprite(NormalSpriteDef newSprite)
        {
            if (this.record == null)
            {
                throw new Exception("Record is null");
            }
            int index = this.Count;
            recordableList.AddMap(newSprite);
            return index;
        }

        /// <summary>
        /// Slots start after the 2-byte count; with address 0x1000, index 3 gives 0x1000 + 2 + 12 =
        /// 0x100E.
        /// </summary>
        public uint GetSource(int index)
        {
            return address + 2 +(uint)(index * 4);
        }

        public uint[] GetAllSources()
        {
            uint[] sources = new uint[Count];
            for (int i = 0; i < Count; i++)
            {
                sources[i] = GetSource(i);
            }

            return sources;
        }

        /// <summary>
        /// An empty slot is written as ClearAddressPtr, while UpdateReferences receives the raw
        /// target, which is 0 in that case.
        /// </summary>
        public void UpdatePointer(int index)
        {
            uint target = 0x00000000;
            if (recordableList.GetMap(index) != null)
                target = recordableList.GetMap(index).Address;
            dataSource.Set32((uint)((int)(this.address + index * 4) + 2), (target == 0x00000000) ? SpriteGroup.ClearAddressPtr : target);

            UpdateReferences(index, target);
        }

        /// <summary>
        /// Does nothing if no recorded reference targets this slot. Pass 0 handles known references
        /// and pass 1 unknown ones, each gated by its own config flag. The cast requires the spec
        /// to be a GameJJBA, and any other type throws InvalidCastException.
        /// </summary>
        private void UpdateReferences(int index,uint newAddress)
        {
            var src= GetSource(index);

            if (!GroupMap.ContainsBase(src))
                return;

            var config = ((ParamSpriteJJ)((GameJJBA)gameSpec).ParamSprite).SpriteGroupConfg;

            bool[] updateArr = new bool[] { config.UpdateKnownReferences, config.UpdateUnkownReferences };

            uint refAddress = 0;

            for (int j = 0; j < 2; j++)
            {
                var refs = GroupMap.Get(j, src); 

                if (updateArr[j])
                { 

                    if (refs != null)
                    {
                        for (int i = 0; i < refs.Count; i++)
                        {
                            refAddress = refs[i];
                            // When UpdateEmptyReferences is off, references that currently hold 0
                            // are left as they are.
                            if (!config.UpdateEmptyReferences)
                            {
                                if (this.gameSpec.Data.Get32( refAddress) != 0)
                                    this.gameSpec.Data.Set32(refAddress, newAddress);
                            }
                            else
                            {
                                this.gameSpec.Data.Set32(refAddress, newAddress);
                            }
                        }
                    }
                }
            }

            
        }

        /// <summary>
        /// Rewrites every slot, then writes InvalidAddress just past the last one, since index
        /// equals MapCount when the loop ends.
        /// </summary>
        private void UpdateAddressList(GameSpec spec, Recordable recordable)
        {
            int index = 0;

            for (index = 0; index < this.recordableList.MapCount; index++)
            {
               UpdatePointer(index);
            }
            this.dataSource.Set32(address + (uint)(index * 4) + 2, InvalidAddress);
        }

        /// <summary>
        /// Counts entries whose address in the list is 0, which includes the null slots.
        /// </summary>
        public int EmptyPtrCount()
        {
            uint[] addresses = recordableList.GetAddressList();
            int output = 0;

            Array.ForEach(addresses,
                delegate(uint x)
                {
                    if (x == 0)
                    {
                        output++;
                    }
                }
            );

            return output;
        }

        /// <summary>
        /// Returns -1 when no entry is empty.
        /// </summary>
        public int GetFirstUnusedIndex()
        {
            return Array.FindIndex(recordableList.GetAddressList(),
                delegate(uint x)
                {
                    return x == 0;
                }
            );
        }

        public uint GetFirstUnusedAddress()
        {
            return (uint)(GetFirstUnusedIndex() * 4 + 2) + address;
        }

        public void BuildPointerMap()
        {
        }

        public void ClearPointerMap()
        {
        }

        /// <summary>
        /// Empty slots are skipped, so positions in the result do not match slot indices.
        /// </summary>
        public NormalSpriteDef[] GetAllSprites()
        {
            List<NormalSpriteDef> output = new List<NormalSpriteDef>();
            for (int i = 0; i < Count; i++)
            {
                var map = (NormalSpriteDef)RecordableList.GetMap(i);
                if (map != null)
                    output.Add(map);
            }

            return output.ToArray();
        }

        public bool ContainsSprite(int index)
        {
            return RecordableList.GetAddress(index) != 0;
        }

        public int Count { get { return recordableList.MapCount; } }
        public int ExistingSpriteCount { get { return RecordableList.MapCount - EmptyPtrCount(); } }
        /// <summary>
        /// Covers the 2-byte count, 4 bytes per slot and the 4-byte terminator written by
        /// UpdateAddressList; 5 slots give 26 bytes.
        /// </summary>
        public override int SizeInBytes { get { return (Count * 4) + 2 + 4; } }
    }

}
