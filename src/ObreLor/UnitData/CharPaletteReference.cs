/*
 * Records where a character palette is used: the unit, its palette group, color index, entity type
 * and def index, all fixed at construction. DisassociatePalette follows these keys back through
 * the unit's palette engine to the color entity and clears that entity's map at the def index.
 * CharPaletteRoute only holds an entity type, a palette definition and a palette index.
 */
using ObreLor.GameData;

namespace ObreLor.UnitData
{
    public class CharPaletteReference : IPaletteReference
    {
        private UnitCharacter unit;

        private int paletteGroup;
        private int colorIndex;
        private EntityType entityType;
        private int defIndex;

        /// <summary>
        /// This is always CharacterUnit, which CharPaletteRefenceGroup.Add requires before it
        /// stores the reference.
        /// </summary>
        public PaletteReferenceType ReferenceType { get { return PaletteReferenceType.CharacterUnit; } }

        public UnitCharacter Unit { get { return unit; } }

        public int PaletteGroup { get { return paletteGroup; } }

        public int ColorIndex { get { return colorIndex; } }

        public EntityType EntityType { get { return entityType; } }

        public int DefIndex { get { return defIndex; } }

        public CharPaletteReference(UnitCharacter srcUnit
            , int srcPaletteGroup
            , int srcColorIndex
            , EntityType srcEntityType
            , int srcDefIndex)
        {
            unit = srcUnit;
            paletteGroup = srcPaletteGroup;
            colorIndex = srcColorIndex;
            entityType = srcEntityType;
            defIndex = srcDefIndex;
        }

        public void DisassociatePalette()
        {
            // The group and entity are looked up on each call rather than kept, so the result
            // follows whatever group the engine holds at that moment.
            CharPaletteGroup group = unit.PaletteEngine.GetPaletteGroup(paletteGroup);
            CharColorEntity colorEntity = group.GetColorEntity(entityType, colorIndex);
            colorEntity.ClearMap(defIndex, true, true);
        }
    }

    class CharPaletteRoute
    {
        public EntityType Group;
        public int PaletteDefinition;
        public int PaletteIndex;

        public CharPaletteRoute(EntityType group, int def, int index)
        {
            Group = group;
            PaletteDefinition = def;
            PaletteIndex = index;
        }
    }
}
