/*
 * Identifies one pallet definition slot of a character unit by its unit, pallet group, colour,
 * entity type and definition index. Its fixed CharacterUnit type is what CharPalletRefenceGroup
 * requires before accepting it. DisassociatePallet follows these fields through the unit's pallet
 * engine to clear the slot.
 */
using LorleRel.UnitData;
using ObreLor.GameData;

namespace ObreLor.UnitData
{
    public class CharPalletReference : IPalletReference
    {
        UnitCharacter unit;
        int palletGroup;
        int colorIndex;
        EntityType entityType;
        int defIndex;

        public PalletReferenceType ReferenceType
        {
            get { return PalletReferenceType.CharacterUnit; }
        }

        public UnitCharacter Unit
        {
            get { return unit; }
        }

        public int PalletGroup
        {
            get { return palletGroup; }
        }

        public int ColorIndex
        {
            get { return colorIndex; }
        }

        public EntityType EntityType
        {
            get { return entityType; }
        }

        public int DefIndex
        {
            get { return defIndex; }
        }
        
        public CharPalletReference(UnitCharacter srcUnit, int srcPalletGroup, int srcColorIndex, EntityType srcEntityType,
            int srcDefIndex)
        {
            this.unit = srcUnit;
            this.palletGroup = srcPalletGroup;
            this.colorIndex = srcColorIndex;
            this.entityType = srcEntityType;
            this.defIndex = srcDefIndex;
        }

        public void DisassociatePallet()
        {
            // Walks from the unit's engine to the group, then to the primary or secondary entity
            // for the colour, and clears the definition slot with both update and consolidate
            // turned on.
            unit.PalletEngine.GetPalletGroup(palletGroup).GetColorEntity(entityType, colorIndex).ClearMap(defIndex, true, true);
        }



    }
}
