/*
 * Builds the pallet layout of a character unit as groups of colour options. Each option has a
 * primary and a secondary entity, and each entity holds a fixed number of pallet definitions. A
 * CharPalletGroup loads the entities from consecutive table blocks and then, for each colour, lays
 * the definitions out in order of destination. This produces a route list that turns a flat pallet
 * number into an entity, a definition and a pallet within that definition. GetPallet follows this
 * route list, which is built only once, in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ObreLor.GameData;
using ObreLor.Sprites;

namespace ObreLor.UnitData
{
    /// <summary>
    /// One flat pallet position: which entity list holds it, which definition slot in that entity,
    /// and which 0x80-byte pallet inside that definition's GamePallet.
    /// </summary>
    class CharPalletRoute
    {
        public EntityType Group;
        public int PalletDefinition;
        public int PalletIndex;

        public CharPalletRoute(EntityType group, int def, int index)
        {
            Group = group;
            PalletDefinition = def;
            PalletIndex = index;
        }
    }

    
    
    public class CharPalletEngine
    {
        GameSpec gameSpec;
        LorleRel.UnitData.UnitCharacter unit;

        List<CharPalletGroup> palletGroups = new List<CharPalletGroup>();

        public int NumPalletGroups
        {
            get { return palletGroups.Count; }
        }

        public CharPalletEngine(GameSpec spec, LorleRel.UnitData.UnitCharacter unit, uint addressMain)
        {
            gameSpec = spec;
            this.unit = unit;

            // The main group gets index 0. Groups added later take the current count as their
            // index, so group indices follow the order they were added.
            palletGroups.Add(new CharPalletGroup(gameSpec, addressMain, spec.UnitSpecSF.UnitPalletNumGroups, unit,0));
        }

        public CharPalletGroup GetPalletGroup(int groupIndex)
        {
            return palletGroups[groupIndex];
        }

        public void AddPalletGroup(UInt32 address)
        {
            palletGroups.Add(new CharPalletGroup(gameSpec, address, gameSpec.UnitSpecSF.UnitPalletNumGroups, unit, this.NumPalletGroups));
        }
    }

    public class CharPalletGroup
    {
        List<CharColorEntity> colorEntityPrimary;
        List<CharColorEntity> colorEntitySecondary;
        GameSpec spec;
        LorleRel.UnitData.UnitCharacter unit;

        public List<CharColorEntity> ColorEntityPrimary
        {
            get { return colorEntityPrimary; }
        }

        public List<CharColorEntity> ColorEntitySecondary
        {
            get { return colorEntitySecondary; }
        }

        /// <summary>
        /// Byte layout of the group's table: entitySize bytes for each entity, with all primaries
        /// first and then all secondaries, starting at secondaryStart.
        /// </summary>
        int groupIndex;
        int colorCount;
        int indexCount;
        UInt32 address;
        int entitySize;
        int secondaryStart;

        public int ColorCount
        {
            get { return colorCount; }
        }

        CharPalletRoute[][] routeMap;
        
        public CharPalletGroup(GameSpec spec, UInt32 address, int colorCount, LorleRel.UnitData.UnitCharacter unit, int groupIndex)
        {
            this.spec = spec;
            this.unit = unit;
            this.groupIndex = groupIndex;

            this.colorCount = colorCount;
            indexCount = spec.UnitSpecSF.CharColorPalletIndexCount;

            this.address = address;

            // With an index count of 4, an entity takes 12 * 4 = 48 bytes, and with 3 colours the
            // secondaries start at 144.
            entitySize = PalletMapSF.IndexSize * indexCount;

            secondaryStart = entitySize * colorCount;

            // Load must come first, because AssignMap reads the loaded entities to build the
            // routes.
            Load();

            AssignMap();
        }

        public int CalcPalletMapIndex(int colorIndex, int defIndex)
        {
            // With 4 groups, an index count of 3, unit 2, colour 1 and def 5, the result is 4 * 6
            // * 2 + 1 * 6 + 5 = 59.
            UnitSpecSF spec = this.spec.UnitSpecSF;
            // defIndex is added to the colour term, selecting the slot within that colour. Each
            // colour owns a block of 2 * index count entries.
            return (spec.UnitPalletNumGroups * (spec.CharColorPalletIndexCount * 2) * unit.Index) +
                    (colorIndex * (spec.CharColorPalletIndexCount * 2)) + (defIndex);
        }


        public CharColorEntity GetColorEntity(EntityType srcType, int colorIndex)
        {
            switch (srcType)
            {
                case EntityType.Primary:
                    return this.colorEntityPrimary[colorIndex];
                case EntityType.Secondary:
                    return this.colorEntitySecondary[colorIndex];
                default:
                    throw new InvalidOperationException("Invalid Source Type");
            }
        }

        /// <summary>
        /// Counts the pallets rather than the definitions: a definition holding 2 pallets adds 2
        /// routes.
        /// </summary>
        public int GetNumPalletsInGroup(int colorIndex)
        {
            return this.routeMap[colorIndex].Length;
        }

        public Color[] GetPallet(int colorIndex, int palletIndex)
        {
            List<CharColorEntity> colorEntity = null;

            // Returns null instead of throwing when the colour or pallet number is past the end of
            // the route map.
            if (colorIndex < this.routeMap.Length && palletIndex < this.routeMap[colorIndex].Length)
            {
                CharPalletRoute currRoute = this.routeMap[colorIndex][palletIndex];

                if (currRoute.Group == EntityType.Primary)
                {
                    colorEntity = this.colorEntityPrimary;
                }
                else if (currRoute.Group == EntityType.Secondary)
                {
                    colorEntity = this.colorEntitySecondary;
                }

                // The route picks the entity list, then the definition's GamePallet, then one
                // 64-colour pallet inside it.
                return colorEntity[colorIndex].GetGamePallet(currRoute.PalletDefinition).GetPallet(currRoute.PalletIndex);
            }
            else
            {
                return null;
            }
        }

        private void Load()
        {
            this.colorEntityPrimary = new List<CharColorEntity>();
            this.colorEntitySecondary = new List<CharColorEntity>();

            for (int i = 0; i < this.colorCount; i++)
            {
                // Colour i's primary sits at address + i * entitySize, and its secondary at the
                // same offset after secondaryStart. With the sizes above, colour 1 has its primary
                // at +48 and its secondary at +192.
                UInt32 offs = (UInt32)(this.entitySize * i);

                this.colorEntityPrimary.Add(new CharColorEntity(this.spec, this.address + offs,
                    unit, i, this.groupIndex, EntityType.Primary));

                this.colorEntitySecondary.Add(new CharColorEntity(this.spec, this.address +
                    (UInt32)this.secondaryStart + offs, unit, i, this.groupIndex, EntityType.Secondary));
            }
        }

        private void AssignMap()
        {
            List<CharPalletRoute[]> returnMap = new List<CharPalletRoute[]>();

            for (int i = 0; i < this.colorCount; i++)
            {
                List<CharPalletRoute> palletList = new List<CharPalletRoute>();
                // Each item is (destination / 0x80, pallet count, entity type, definition index)
                // and gives the sort key and how many routes one definition adds.
                List<Tuple<int, int, EntityType, int>> sortList = new List<Tuple<int, int, EntityType, int>>();

                for (int j = 0; j < 2; j++)
                {
                    List<CharColorEntity> entityList = null;
                    EntityType currType = EntityType.None;

                    if (j == 0)
                    {
                        entityList = this.colorEntityPrimary;
                        currType = EntityType.Primary;
                    }
                    else if (j == 1)
                    {
                        entityList = this.colorEntitySecondary;
                        currType = EntityType.Secondary;
                    }
                    
                    for (int k = 0; k < this.indexCount; k++)
                    {
                        if (entityList[i].GetGamePallet(k) != null)
                        {
                            sortList.Add(new Tuple<int, int, EntityType, int>(
                                (int)(entityList[i].GetDestination(k) / 0x80),
                                (int)(entityList[i].GetGamePallet(k).Length / 0x80), currType, k));
                        }
                        else
                        {
                            // An empty definition gets the largest key and a count of 0, so it
                            // sorts last and adds no routes.
                            sortList.Add(new Tuple<int, int, EntityType, int>(Int32.MaxValue, 0,
                                currType, k));
                        }
                    }
                }

                // OrderBy keeps equal keys in their original order, so on a tie primaries come
                // before secondaries and lower definitions first.
                sortList = sortList.OrderBy(o => o.Item1).ToList();

                int sortListCount = sortList.Count;

                // For example, primary def 0 at destination 0x100 with length 0x80, and secondary
                // def 1 at destination 0 with length 0x100, give the routes (Secondary,1,0),
                // (Secondary,1,1), (Primary,0,0).
                for (int j = 0; j < sortListCount; j++)
                {
                    for (int k = 0; k < sortList[j].Item2; k++)
                    {
                        palletList.Add(new CharPalletRoute(sortList[j].Item3, sortList[j].Item4, k));
                    }
                }

                returnMap.Add(palletList.ToArray());
            }

            routeMap = returnMap.ToArray();
        }
    }
}
