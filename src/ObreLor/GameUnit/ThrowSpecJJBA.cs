using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.GameData;
using ObreLor.GameUnit;
using ObreLor.GameRom;
using ObreLor.UnitData;

namespace ObreLor.GameUnit
{
    /// <summary>
    /// Describes the spec for a Capcom Throw action.
    /// Intent is to eventually be able to just tweak moves that are not probable to be easy.
    /// </summary>
    public class ThrowSpecJJBA
    {
        private GameJJBA spec;
        private DataNode[][] opponentSpec;
        private ActionGroupJJ[] clientActionGroups;
        private int unitCount;

        private UnitSpecJJBA unitSpec;
        private UnitJJ parent;

        public ThrowSpecJJBA(GameJJBA srcSpec, UnitJJ srcParent)
        {
            this.spec = srcSpec;
            this.unitSpec = (UnitSpecJJBA)this.spec.UnitSpecJJ;
            this.unitCount = this.unitSpec.TotalUnitCount;
            this.parent = srcParent;
            this.LoadOpponentSpec();
            this.LoadClientAction();
        }

        private void LoadOpponentSpec()
        {

        }

        private void LoadClientAction()
        {
            this.clientActionGroups = new ActionGroupJJ[this.unitCount];

            //Load pointers to actions lists based on Pre, Start, and End Throw Actions
            uint baseActionAddress = this.spec.Data.Get32(this.unitSpec.ThrowClientActionOffsets, this.parent.Index * 4);
            // Only the lengths are used here, as the action count passed to each group.
            uint[][] actionOffsets = ThrowSpecJJBA.GetActionOffsets(this.spec, this.parent.Index);

            for (int i = 0; i < this.unitCount; i++)
            {
                // baseActionAddress holds one 32-bit pointer per unit, 4 bytes apart, indexed by
                // unit.
                uint actionGroupAddress = this.spec.Data.Get32(baseActionAddress + (uint)(i*4), 0);

                this.clientActionGroups[i] = ActionGroupJJ.GetRecordable(this.spec, actionGroupAddress,
                    (ActionType)this.unitSpec.ActionAddresses[this.parent.Index].Length, this.parent,
                    actionOffsets[i].Length, false);
            }
        }

        /// <summary>
        /// Builds each unit's action address list. Several units can point to the same list, so
        /// each distinct start is kept once and its length is inferred from the gap to the next
        /// start. Lists at 0x100, 0x110 and 0x120 give the first two (0x10 / 4) = 4 entries each.
        /// </summary>
        public static uint[][] GetActionOffsets(GameSpec srcSpec, int srcUnitIndex)
        {
            UnitSpecJJBA srcUnitSpec = (UnitSpecJJBA)srcSpec.UnitSpecJJ;
            int unitCount = srcUnitSpec.TotalUnitCount;

            uint[][] offsetMap = new uint[unitCount][];

            List<uint> offsetAddresses = new List<uint>();
            uint baseActionAddress = srcSpec.Data.Get32(srcUnitSpec.ThrowClientActionOffsets, srcUnitIndex * 4);
            int[] actionCounts = new int[unitCount];
            Dictionary<uint, int> offsetReferences = new Dictionary<uint, int>();

            //Get isolated addreses
            for (int i = 0; i < unitCount; i++)
            {
                uint offsetAddress = srcSpec.Data.Get32(baseActionAddress, i * 4);
                if (!offsetReferences.ContainsKey(offsetAddress))
                {
                    offsetReferences[offsetAddress] = 0;
                    offsetAddresses.Add(offsetAddress);
                }
            }

            //Sort Isolated Addresses
            offsetAddresses.Sort();

            //Update offsetReferences to store number of addresses originally found in pointer table.
            for (int i = 1; i < offsetAddresses.Count; i++)
            {
                // Assumes lists are packed back to back with 4 bytes per pointer. The starts are
                // sorted and distinct, so the unsigned difference is positive.
                int actionCount = (int)(offsetAddresses[i] - offsetAddresses[i - 1]) / 4;
                offsetReferences[offsetAddresses[i - 1]] = actionCount;
            }

            //Handles last address in loop above. No subtractions can occur, so this is a source to read from.
            offsetReferences[offsetAddresses[offsetAddresses.Count - 1]] =
                srcSpec.Data.GetAddressList(offsetAddresses[offsetAddresses.Count - 1]).Count;

            //Update OffsetMap based on the isolated addreses and their lengths.
            for (int i = 0; i < unitCount; i++)
            {
                uint offsetAddress = srcSpec.Data.Get32(baseActionAddress, i * 4);

                List<uint> listActions = srcSpec.Data.GetAddressList(offsetAddress, offsetReferences[offsetAddress]);
                // A trailing uint.MaxValue entry is dropped from the list.
                if (listActions.Last() == uint.MaxValue)
                {
                    listActions.RemoveAt(listActions.Count - 1);
                }
                offsetMap[i] = listActions.ToArray();
            }

            return offsetMap;
        }
    }
}
