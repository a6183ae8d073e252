/*
 * Builds the palette map for one color slot of a character unit, reading
 * CharColorPaletteIndexCount palette index entries spaced PaletteIndexSize apart from a start
 * address. Each palette the base loader returns gets a character reference group and a reference
 * naming the unit, group, color, entity type and palette index. This lets code that holds a
 * palette find which unit slots use it.
 */
using System;
using System.Collections.Generic;

using ObreLor.GameData;
using ObreLor.Sprites;

namespace ObreLor.UnitData
{
    public class CharColorEntity : PaletteMapSF
    {
        private UnitCharacter unit;

        private int colorIndex;
        private int groupIndex;
        private EntityType entityType;

        public CharColorEntity(GameSpec spec
            , uint address
            , UnitCharacter unit
            , int colorIndex
            , int groupIndex
            , EntityType entityType) : base(spec, GetColorOffsets(spec, address), true)
        {
            this.unit = unit;

            this.colorIndex = colorIndex;
            this.groupIndex = groupIndex;
            this.entityType = entityType;

            // Runs after the fields are set, so any reference built by SupplyReference sees the
            // unit, group, color and entity type.
            LoadPalettes();
        }
        
        /// <summary>
        /// Offsets step by PaletteIndexSize. For example, with a count of 3, a size of 4 and a
        /// source of 0x100, the result is 0x100, 0x104, 0x108.
        /// </summary>
        private static UInt32[] GetColorOffsets(GameSpec spec, UInt32 sourceOffset)
        {
            List<UInt32> result = new List<UInt32>();

            for (int i = 0; i < spec.UnitSpecSF.CharColorPaletteIndexCount; i++)
            {
                result.Add(sourceOffset + ((UInt32)i * spec.UnitSpecSF.PaletteIndexSize));
            }

            return result.ToArray();
        }

        protected override GamePalette LoadPalette(UInt32 offs, UInt32 paletteAddress, UInt32 destination, UInt32 length, int index)
        {
            GamePalette result = base.LoadPalette(offs, paletteAddress, destination, length, index);
            // A null palette is passed back without a reference.
            if (result == null)
            {
                return result;
            }

            return SupplyReference(result, index);
        }

        public void SupplyReference(int index)
        {
            SupplyReference(GetMap(index), index);
        }

        protected GamePalette SupplyReference(GamePalette srcPalette, int index)
        {
            // A new group is created on each call, then this entity's reference is added with the
            // given index as its def index.
            srcPalette.SetReferenceGroup(new CharPaletteRefenceGroup());
            srcPalette.AddReference(new CharPaletteReference(unit, groupIndex, colorIndex, entityType, index));

            return srcPalette;
        }
    }
}
