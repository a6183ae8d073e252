using System;
using ObreLor.Data;
using ObreLor.GameData;
using ObreLor.Records;

namespace ObreLor.UnitData
{
    /// <summary>
    /// A table of 32-bit action pointers from Address, slot n at Address + 4 * n. Each slot's action
    /// is kept in RecordableList, so a moved action has its pointer rewritten. Empty slots hold 0 or
    /// 0xFFFFFFFF and map to null.
    /// </summary>
    public abstract class ActionGroup : Recordable
    {
        protected ActionType actionType;
        protected Unit parentUnit;
        protected MappedRecordableList recordableList;
        protected int count;

        public override bool MaintainData { get { return false; } }

        protected override RecordSpaceGroup spaceGroup { get { return gameSpec.RecordMaster.ProgramSpace; } }

        public override int SizeInBytes { get { return count * 4; } }

        public int Count { get { return count; } }

        public MappedRecordableList RecordableList { get { return recordableList; } }

        public ActionGroup(GameSpec spec, uint address, ActionType type, Unit parent)
            : base(spec, address, true)
        {
            actionType = type;
            parentUnit = parent;
            recordableList = new MappedRecordableList(spec, OnUpdateAction);
        }

        public uint GetPointerOffset(int slot)
        {
            return (uint)(address + (4 * slot));
        }

        /// <summary>
        /// Null for an empty slot.
        /// </summary>
        public virtual UnitAction GetAction(int slot)
        {
            return (UnitAction)recordableList.GetMap(slot);
        }

        protected static bool IsEmptyPointer(uint pointer)
        {
            return pointer == 0 || pointer == 0xFFFFFFFF;
        }

        private void OnUpdateAction(int slot)
        {
            gameSpec.Data.Set32(GetPointerOffset(slot), recordableList.GetAddress(slot));
        }
    }
}
