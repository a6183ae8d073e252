/*
 * Loads an action group from a pointer table: each nonzero slot becomes a UnitAction and each zero
 * slot a null entry, and reading stops at the terminator. GetRecordable builds a group only for an
 * address that spec.MasterList lacks, and it and GetAction both call InitializeRecord on new
 * records while spec.CreatingBaseRecords is set.
 */
using System;
using ObreLor.GameData;

namespace ObreLor.UnitData
{
    /// <summary>
    /// The pointer table runs until a 0xFFFFFFFF terminator, which the record includes. Zero slots
    /// are empty.
    /// </summary>
    public class ActionGroupSF : ActionGroup
    {
        private const uint Terminator = 0xFFFFFFFF;

        /// <summary>
        /// Four bytes per slot plus the terminator; three slots give (3 + 1) * 4 = 16 bytes.
        /// </summary>
        public override int SizeInBytes { get { return (count + 1) * 4; } }

        private ActionGroupSF(GameSpec spec, uint address, ActionType type, Unit parent)
            : base(spec, address, type, parent)
        {
            uint pointer = spec.Data.Get32(address, 0);

            while (pointer != Terminator)
            {
                if (pointer == 0)
                {
                    recordableList.AddMap(null);
                }
                else
                {
                    recordableList.AddMap(GetAction(spec, pointer, parent));
                }

                // count rises before the next read, so GetPointerOffset(count) names the slot
                // after the one just handled; zero slots are counted too.
                count++;
                pointer = spec.Data.Get32(GetPointerOffset(count), 0);
            }
        }

        public static ActionGroupSF GetRecordable(GameSpec spec, uint address, ActionType type, Unit parent)
        {
            if (!spec.MasterList.Contains(address))
            {
                ActionGroupSF group = new ActionGroupSF(spec, address, type, parent);

                if (spec.CreatingBaseRecords)
                {
                    group.InitializeRecord();
                }
            }

            // A later call for the same address gets the group held there, whatever type and
            // parent it passes; the cast throws if another kind of record holds that address.
            return (ActionGroupSF)spec.MasterList.GetRecordable(address);
        }

        /// <summary>
        /// Several slots, or groups, may point at one action; it is loaded once.
        /// </summary>
        private static UnitAction GetAction(GameSpec spec, uint address, Unit parent)
        {
            if (!spec.MasterList.Contains(address))
            {
                UnitAction action = new UnitAction(spec, address, parent);

                if (spec.CreatingBaseRecords)
                {
                    action.InitializeRecord();
                }
            }

            return (UnitAction)spec.MasterList.GetRecordable(address);
        }
    }
}
