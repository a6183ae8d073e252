/*
 * Reference group that accepts only character-unit pallet references and answers whether a pallet
 * is shared beyond a given scope. Each InOther query narrows the previous one by unit, colour,
 * entity type and then definition, and returns true on the first reference that matches the
 * narrower scope but differs in the next field. Clearing by identity looks up the reference that
 * matches all five fields and passes its position to the base overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.GameData;
using LorleRel.UnitData;

namespace ObreLor.UnitData
{
    public class CharPalletRefenceGroup : PalletReferenceGroup
    {
        public override void Add(IPalletReference newReference)
        {
            // The type check comes before the base Add, so a rejected reference is never stored,
            // and the casts below always succeed.
            if (newReference.ReferenceType != PalletReferenceType.CharacterUnit)
                throw new ArgumentException("Pallet Reference must be CharacterUnit");

            base.Add(newReference);

            CharPalletReference cReference = (CharPalletReference)newReference;
        }

        /// <summary>
        /// True as soon as any reference belongs to a unit other than the given one, and false for
        /// an empty group.
        /// </summary>
        public bool InOtherUnit(int currUnitIndex)
        {
            for (int i = 0; i < references.Count; i++)
            {
                if (((CharPalletReference)references[i]).Unit.Index != currUnitIndex)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Looks only at the given unit's references, and is true if any of them uses a different
        /// colour. The pallet group is not compared.
        /// </summary>
        public bool InOtherColor(int currUnitIndex, int currColorIndex)
        {
            for (int i = 0; i < references.Count; i++)
            {
                CharPalletReference cReference = (CharPalletReference)references[i];
                if (cReference.Unit.Index == currUnitIndex && cReference.ColorIndex != currColorIndex)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Within the same unit and colour, true if a reference has the other entity type.
        /// </summary>
        public bool InOtherEntity(int currUnitIndex, int currColorIndex, EntityType currEntityType)
        {
            for (int i = 0; i < references.Count; i++)
            {
                CharPalletReference cReference = (CharPalletReference)references[i];
                if (cReference.Unit.Index == currUnitIndex && cReference.ColorIndex == currColorIndex &&
                    cReference.EntityType != currEntityType)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Within the same unit, colour and entity type, true if a reference points at a different
        /// definition slot.
        /// </summary>
        public bool InOtherDef(int currUnitIndex, int currColorIndex, EntityType currEntityType, int currDefIndex)
        {
            for (int i = 0; i < references.Count; i++)
            {
                CharPalletReference cReference = (CharPalletReference)references[i];
                if (cReference.Unit.Index == currUnitIndex && cReference.ColorIndex == currColorIndex &&
                    cReference.EntityType == currEntityType && cReference.DefIndex != currDefIndex)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the first position where all five fields match, or -1 when none does.
        /// </summary>
        private int GetReferenceIndex(int unitIndex, int groupNum, int colorIndex, EntityType entityType, int defNum)
        {
            for (int i = 0; i < references.Count; i++)
            {
                CharPalletReference currReference = (CharPalletReference)references[i];
                if (currReference.Unit.Index == unitIndex && currReference.PalletGroup == groupNum &&
                    currReference.ColorIndex == colorIndex && currReference.EntityType == entityType &&
                    currReference.DefIndex == defNum)
                    return i;
            }

            return -1;
        }

        public void ClearPalletReference(int unitIndex, int groupNum, int colorIndex, EntityType entityType, int defNum,
            bool disassociate = false)
        {
            ClearPalletReference(GetReferenceIndex(unitIndex, groupNum, colorIndex, entityType, defNum), disassociate);
        }

        /// <summary>
        /// Throws with the given message when the value is absent. Otherwise it reports whether the
        /// set holds more than that one value.
        /// </summary>
        bool ContainedIn(HashSet<int> hash, int value, string message)
        {
            if (!hash.Contains(value))
                throw new ArgumentException(message);

            return hash.Count > 1;
        }




    }
}
