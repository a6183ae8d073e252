using System;
using System.Collections.Generic;
using System.Linq;


using ObreLor.Data;
using ObreLor.GameData;
using ObreLor.GameData.Spec.SF;
using ObreLor.GameRom;
using ObreLor.Records;
using ObreLor.Sprites;
using ObreLor.User;

using System.Drawing;

namespace ObreLor.UnitData
{
    #region CharPaletteGroup

    /// <summary>
    /// Loads one primary and one secondary colour entity per colour. Each colour then gets a list
    /// of palette routes ordered by destination.
    /// </summary>
    public class CharPaletteGroup
    {
        List<CharColorEntity> colorEntityPrimary;
        List<CharColorEntity> colorEntitySecondary;

        GameSpec spec;
        UnitCharacter unit;

        int groupIndex;

        int colorCount;
        int indexCount;


        UInt32 address;

        int entitySize;        
        int secondaryStart;


        CharPaletteRoute[][] routeMap;        // Need this to determine how colors link to palette types


        public List<CharColorEntity> ColorEntityPrimary { get { return colorEntityPrimary; } }
        public List<CharColorEntity> ColorEntitySecondary { get { return colorEntitySecondary; } }

        public int ColorCount { get { return colorCount; } }


        public CharPaletteGroup(GameSpec spec, UInt32 address, int colorCount, UnitCharacter unit, int groupIndex)
        {
            this.spec = spec;
            this.unit = unit;
            this.groupIndex = groupIndex;

            this.colorCount = colorCount;
            this.indexCount = spec.UnitSpecSF.CharColorPaletteIndexCount;
            this.address = address;    

            
            // Each entity takes 12 bytes per palette index, and the secondary set starts after all
            // primary entities. With 4 indexes and 8 colours: 48-byte entities, secondary set at
            // offset 384.
            entitySize = 12 * indexCount;
            secondaryStart = entitySize * colorCount;

            // Load must run first, because AssignMap reads both entity lists.
            Load();
            AssignMap();
        }


        public int CalcPaletteMapIndex(int colorIndex, int defIndex)
        {
            // [0 - Color] [0 - Entity (Primary, Secondary)] [0 - Index Entry]
            // max8 = colors
            // max2 is for primary and secondary. Technically there is a third group, but unsupported at this time
            // max16 is program chosen, as long as it's large enough to contain the set of indexes
            UnitSpecSF unitSpecSF = spec.UnitSpecSF;

            // Example: 8 groups, 4 indexes, unit 2, colour 3, defIndex 1 gives 8*8*2 + 3*8 + 1 =
            // 153. Each colour owns a block of 2 * index count entries.
            return ((unitSpecSF.UnitPaletteNumGroups) * ((unitSpecSF.CharColorPaletteIndexCount) * 2) * unit.Index) +
                   ((colorIndex) * ((unitSpecSF.CharColorPaletteIndexCount) * 2)) + (defIndex);
        }

        public CharColorEntity GetColorEntity(EntityType srcType, int colorIndex)
        {
            switch (srcType)
            {
                case EntityType.Primary:
                    return colorEntityPrimary[colorIndex];
                case EntityType.Secondary:
                    return colorEntitySecondary[colorIndex];
                default:
                    throw new InvalidOperationException("Invalid Source Type");
            }
        }

        public int GetNumPalettesInGroup(int colorIndex)
        {
            return routeMap[colorIndex].Length;
        }

        /// <summary>
        /// Returns null when either index is past the end of the route map. Negative indexes are
        /// not checked.
        /// </summary>
        public Color[] GetPalette(int colorIndex, int paletteIndex)
        {
            List<CharColorEntity> selEntity = null;
            
            if (colorIndex < routeMap.Length
                && paletteIndex < routeMap[colorIndex].Length)
            {
                CharPaletteRoute pRoute = routeMap[colorIndex][paletteIndex];

                if (pRoute.Group == EntityType.Primary)
                {
                    selEntity = colorEntityPrimary;
                }
                else if (pRoute.Group == EntityType.Secondary)
                {
                    selEntity = colorEntitySecondary;
                }

                // Only Primary and Secondary routes resolve to an entity list.
                return selEntity[colorIndex].GetGamePalette(pRoute.PaletteDefinition).GetPalette(pRoute.PaletteIndex);
            }

            return null;
        }

        private void Load()
        {
            colorEntityPrimary = new List<CharColorEntity>();
            colorEntitySecondary = new List<CharColorEntity>();

            for (int i = 0; i < colorCount; i++)
            {
                // A colour's primary and secondary entities use the same offset, each within its
                // own set.
                uint primaryAddress=(uint)(entitySize * i);
                
                colorEntityPrimary.Add(new CharColorEntity(spec, address + primaryAddress, unit, i, groupIndex, EntityType.Primary));
                colorEntitySecondary.Add(new CharColorEntity(spec, address + (uint)secondaryStart + primaryAddress, unit, i, groupIndex,  EntityType.Secondary));
            }
        }


        /// <summary>
        /// Assigns the default starting point to be where the entities are currently mapped in order
        /// </summary>
        private void AssignMap()
        {
            // Built locally and assigned to the field only once every colour has been mapped.
            List<CharPaletteRoute[]> routeMap = new List<CharPaletteRoute[]>();

            // route map goes [colorIndex][pGroup,sGroup]

            for (int i = 0; i < colorCount; i++)
            {
                List<CharPaletteRoute> paletteRoute = new List<CharPaletteRoute>();
                List<Tuple<int, int, EntityType, int>> buildEntityOrder = new List<Tuple<int, int, EntityType, int>>();
                int listLength;

                for (int j = 0; j < 2; j++)
                {
                    List<CharColorEntity> selEntity = null;
                    EntityType eType = EntityType.None;

                    if (j == 0)
                    {
                        // primary
                        selEntity = colorEntityPrimary;
                        eType = EntityType.Primary;
                    }
                    else if (j == 1)
                    {
                        selEntity = colorEntitySecondary;
                        eType = EntityType.Secondary;
                    }

                    for (int k = 0; k < indexCount; k++)
                    {
                        // Build the list
                        if (selEntity[i].GetGamePalette(k) != null)
                        {
                            // Destination and length are counted in 128-unit blocks. A palette of
                            // length 256 yields 2 routes, positioned by its destination block.
                            buildEntityOrder.Add(
                                Tuple.Create((int)(selEntity[i].GetDestination(k) / 128u), (int)(selEntity[i].GetGamePalette(k).Length / 128u), eType, k));
                        }
                        else
                        {
                            // Null is set to a high value, so it gets placed last
                            buildEntityOrder.Add(Tuple.Create<int, int, EntityType, int>(int.MaxValue, 0, eType, k));
                        }
                    }
                }


                // Order the list by the destination address
                buildEntityOrder = buildEntityOrder.OrderBy(o => o.Item1).ToList();

                // Use the order to build the index map
                listLength = buildEntityOrder.Count;

                for (int j = 0; j < listLength; j++)
                {
                    // Add the entities based on the size. Two computer colors will add two entries
                    for (int k = 0; k < buildEntityOrder[j].Item2; k++)
                    {
                        paletteRoute.Add
                            (new CharPaletteRoute(buildEntityOrder[j].Item3, buildEntityOrder[j].Item4, k));
                    }
                }


                routeMap.Add(paletteRoute.ToArray());

            }

            this.routeMap = routeMap.ToArray();
            
        }
    }
    #endregion
}
