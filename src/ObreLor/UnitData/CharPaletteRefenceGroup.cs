/*
 * Holds the palette references of character units and answers whether a palette is also used
 * somewhere other than a given unit, color, entity type or def index. Add rejects any reference
 * whose type is not CharacterUnit, which is what lets every query cast each stored reference to
 * CharPaletteReference. The queries narrow in steps: each one must match all the earlier keys and
 * differ on the next one.
 */
using System;
using System.Collections.Generic;

using ObreLor.GameData;

namespace ObreLor.UnitData
{
    public class CharPaletteRefenceGroup : PaletteReferenceGroup
    {
        public override void Add(IPaletteReference newReference)
        {
            // The check runs before base.Add, so a reference of the wrong type never enters the
            // list.
            if (newReference.ReferenceType != PaletteReferenceType.CharacterUnit)
            {
                throw new ArgumentException("Palette Reference must be CharacterUnit");
            }

            base.Add(newReference);

            CharPaletteReference newCharReference = (CharPaletteReference)newReference;
        }

        public bool InOtherUnit(int currUnitIndex)
        {
            for (int i = 0; i < references.Count; i++)
            {
                // True as soon as any reference belongs to a different unit. An empty list gives
                // false.
                if (((CharPaletteReference)references[i]).Unit.Index != currUnitIndex)
                {
                    return true;
                }
            }

            return false;
        }

        public bool InOtherColor(int currUnitIndex, int currColorIndex)
        {
            for (int i = 0; i < references.Count; i++)
            {
                CharPaletteReference currReferece = (CharPaletteReference)references[i]; 
                // Only references of the same unit count here. A reference from another unit with
                // a different color does not make this true.
                if (currReferece.Unit.Index == currUnitIndex
                    && currReferece.ColorIndex != currColorIndex)
                {
                    return true;
                }
            }

            return false;
        }

        public bool InOtherEntity(int currUnitIndex, int currColorIndex, EntityType currEntityType)
        {
            for (int i = 0; i < references.Count; i++)
            {
                CharPaletteReference currReferece = (CharPaletteReference)references[i];
                // True only when the unit and color both match and the entity type differs.
                if (currReferece.Unit.Index == currUnitIndex
                    && currReferece.ColorIndex == currColorIndex
                    && currReferece.EntityType != currEntityType)
                {
                    return true;
                }
            }

            return false;
        }

        public bool InOtherDef(int currUnitIndex, int currColorIndex, EntityType currEntityType, int currDefIndex)
        {
            for (int i = 0; i < references.Count; i++)
            {
                CharPaletteReference currReferece = (CharPaletteReference)references[i];
                if (currReferece.Unit.Index == currUnitIndex
                    && currReferece.ColorIndex == currColorIndex
                    && currReferece.EntityType == currEntityType
                    && currReferece.DefIndex != currDefIndex)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Matches on all five keys, including PaletteGroup, which none of the InOther queries
        /// check. Returns the position of the first match, or -1.
        /// </summary>
        private int GetReferenceIndex(int unitIndex, int groupNum, int colorIndex, EntityType entityType, int defNum)
        {
            for (int i = 0; i < references.Count; i++)
            {
                CharPaletteReference reference = (CharPaletteReference)references[i];
                if (reference.Unit.Index == unitIndex
                    && reference.PaletteGroup == groupNum
                    && reference.ColorIndex == colorIndex
                    && reference.EntityType == entityType
                    && reference.DefIndex == defNum)
                {
                    return i;
                }
            }

            return -1;
        }

        public void ClearPaletteReference(int unitIndex, int groupNum, int colorIndex, EntityType entityType, int defNum, bool disassociate = false)
        {
            int existingIndex = GetReferenceIndex(unitIndex, groupNum, colorIndex, entityType, defNum);

            // With no match, existingIndex is -1 and is passed on as is.
            ClearPaletteReference(existingIndex, disassociate);
        }

        /// <summary>
        /// Throws when value is missing. Otherwise it returns true only if the set holds more than
        /// one value. For example, {2,5} checked for 2 gives true, and {2} gives false.
        /// </summary>
        private bool ContainedIn(HashSet<int> hash, int value, string message)
        {
            if (!hash.Contains(value))
            {
                throw new ArgumentException(message);
            }

            return hash.Count > 1;
        }
    }
}
