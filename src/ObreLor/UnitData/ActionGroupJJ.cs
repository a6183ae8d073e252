using System;
using ObreLor.GameData;

namespace ObreLor.UnitData
{
    /// <summary>
    /// The count is given by the caller: the 16-bit value before a table holds its last index, and
    /// nested groups take theirs from the scan. Slots pointing into another action (child actions)
    /// are not kept in the list; GetAction builds them from their parent each time.
    /// </summary>
    public class ActionGroupJJ : ActionGroup
    {
        private ActionGroupJJ(GameSpec spec, uint address, ActionType type, UnitJJ parent, int count)
            : base(spec, address, type, parent)
        {
            this.count = count;

            for (int i = 0; i < count; i++)
            {
                uint pointer = spec.Data.Get32(GetPointerOffset(i), 0);

                if (IsEmptyPointer(pointer) || spec.ChildParentMap.ContainsChild(pointer))
                {
                    recordableList.AddMap(null);
                }
                else
                {
                    // The action leaves the unit's pending map once a group holds it.
                    recordableList.AddMap(UnitActionJJ.GetRecordable(spec, pointer, parent, true));
                }
            }
        }

        /// <summary>
        /// A group that is not owned (the throw tables) reads the same data but creates no record
        /// for it.
        /// </summary>
        public static ActionGroupJJ GetRecordable(GameSpec spec, uint address, ActionType type, UnitJJ parent, int count, bool owned)
        {
            if (!spec.MasterList.Contains(address))
            {
                ActionGroupJJ group = new ActionGroupJJ(spec, address, type, parent, count);

                if (spec.CreatingBaseRecords && owned)
                {
                    group.InitializeRecord();
                }
            }

            return (ActionGroupJJ)spec.MasterList.GetRecordable(address);
        }

        public override UnitAction GetAction(int slot)
        {
            UnitAction action = base.GetAction(slot);

            if (action != null)
            {
                return action;
            }

            uint pointer = gameSpec.Data.Get32(GetPointerOffset(slot), 0);

            if (IsEmptyPointer(pointer))
            {
                return null;
            }

            return gameSpec.GenerateChildAction(pointer, gameSpec.ChildParentMap.GetParentFromChild(pointer), parentUnit);
        }
    }
}
