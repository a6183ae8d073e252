/*
 * Base unit spec for the SF-style games. LoadAllUnits creates one UnitCharacter per character
 * address redirect and appends the subclass's extra units. OnLoadAllUnits then records each unit's
 * type and builds palette group 0. LoadPaletteGroup walks characters in palette order and gathers
 * each one's primary and then secondary palettes, numbering them consecutively. It wraps them in a
 * RecordablePaletteMap that is also kept in CharPaletteMaps. Property-type lookups depend on
 * SetupDefGroupRedirect having filled propertyTypeRedirect first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using ObreLor.Data;
using ObreLor.GameRom;
using ObreLor.Sprites;
using ObreLor.GameData.Spec;
using ObreLor.UnitData;

namespace ObreLor.GameData.Spec.SF
{
    public abstract class UnitSpecSF : UnitSpec
    {
        public uint UnitOffset;
        public uint UnitOffsetSize;
        public int CharacterUnitCount;
        public int GroupTypeCount;

        /// <summary>
        /// This stays null until SetupDefGroupRedirect runs. Until then, GetAddressIndex and
        /// HasPropertyType throw NullReferenceException.
        /// </summary>
        protected Dictionary<PropertyType, int> propertyTypeRedirect;

        public uint MissileUnitOffset;

        public uint MissileConfigOffset;
        
        public uint AddressOfMissleConfigOffset;

        public int MissileConfigCount;

        public int MissileUnitIndex;
        public int CarUnitIndex;

        public uint CommandListOffset;

        public int CommandListOffsetSize;

        public int ActiveSpecialAccelDefCount;

        public uint SpecialCommandDefAddress;

        public uint UnitPaletteSideSize;

        //Address of beginning of specials effects
        public uint SAEffectOffset;
        //Size of each unit's SA effect, in bytes
        public uint SAEffectIndexSize;

        public uint EnemyCtrlPointerOffset;

        public int OrbitalBasisAddressCount;

        public string[] MiscUnitNames;

        public uint[] OrbitalBasisOffsets;

        public int[] GroupIndexesFromGameRef;

        public uint UnitCommandAddress;

        public uint CharCommandAddress;

        public uint UnitButtonPressOffset;

        public int NumBanksNormals = 0;

        public int CharColorPaletteIndexCount;

        public int[] DefaultSpriteIDs;

        protected NodeHelper nodeHelper;

        public NodeHelper NodeHelper
        {
            get { return nodeHelper; }            
        }

        /// <summary>
        /// These units are appended after the characters, so their indexes start at
        /// CharacterUnitCount. Each one must be exactly a UnitCharacter, UnitMissile or UnitCar, or
        /// OnLoadAllUnits throws KeyNotFoundException.
        /// </summary>
        protected abstract Unit[] GetAdditionalUnits();

        private List<RecordablePaletteMap> charPaletteMaps = new List<RecordablePaletteMap>();

        /// <summary>
        /// The constructor calls the virtual SetNodeHelper, so an override runs before the derived
        /// class's constructor body and must not rely on fields that body sets.
        /// </summary>
        public UnitSpecSF(GameSpec spec) : base(spec)
        {
            SetNodeHelper();
        }

        public List<RecordablePaletteMap> CharPaletteMaps
        {
            get { return charPaletteMaps; }
        }

        public RecordablePaletteMap LoadPaletteGroup(uint groupAddress, int paletteGroup)
        {
            List<PaletteMap> charPalettes = new List<PaletteMap>();
            int paletteNumber = 0;
            for (int charOffset = 0; charOffset < CharacterUnitCount; charOffset++)
            {
                // PaletteAddressRedirect holds 1-based palette positions, so the unit whose entry
                // equals charOffset + 1 is found, and UnitIndexRedirect converts it to a UnitSet
                // index. Array.IndexOf returns -1 when no entry matches.
                int unitAddress = Array.IndexOf<int>(PaletteAddressRedirect, charOffset + 1);
                int index = Array.IndexOf<int>(UnitIndexRedirect, unitAddress);

                CharPaletteGroup group = ((UnitCharacter)spec.UnitSet[index]).PaletteEngine.GetPaletteGroup(paletteGroup);


                // SetIndex stamps each palette with its position in the flattened list. For
                // example, with two characters of ColorCount 3, the first gets primaries 0-2 and
                // secondaries 3-5, and the second gets 6-8 and 9-11.
                for (int i = 0; i < group.ColorCount; i++)
                {
                    charPalettes.Add(group.ColorEntityPrimary[i]);
                    group.ColorEntityPrimary[i].SetIndex(paletteNumber);
                    paletteNumber += 1;
                }

                for (int i = 0; i < group.ColorCount; i++)
                {
                    
                    charPalettes.Add(group.ColorEntitySecondary[i]);
                    group.ColorEntitySecondary[i].SetIndex(paletteNumber);
                    paletteNumber += 1;
                }
            }

            // Only group 0 gets the UnitPalettePointers list. Every other group passes null.
            uint[] paletteGroupPointers = null;

            if (paletteGroup == 0)
            {
                paletteGroupPointers = UnitPalettePointers;
            }

            RecordablePaletteMap recordableMap = new RecordablePaletteMap(spec,
                groupAddress,
                charPalettes.ToArray(),
                paletteGroupPointers, typeof(PaletteMapSF), true);

            // Every call appends a new map, even when the same group is loaded again.
            charPaletteMaps.Add(recordableMap);

            return recordableMap;
        }

        protected virtual void SetNodeHelper()
        {
            nodeHelper = new NodeHelper();
        }

        public NodeType ProperClsnType(PropertyType type)
        {
            // Any type missing from properClsnType throws InvalidOperationException instead of
            // returning a default.
            if (!properClsnType.ContainsKey(type))
            {
                throw new InvalidOperationException("Invalid Node Type");
            }
            return properClsnType[type];
        }

        public uint GetCharacterUnitPaletteOffset(int unitID)                               
        {
            // For example, if PaletteAddressRedirect[unitID] is 3, the offset is
            // UnitIndexRedirect[2] * UnitPaletteIndexSize + UnitPaletteAddressOffset. The overload
            // below swaps in a caller-given base for the final term.
            return (uint)(spec.UnitSpecSF.UnitIndexRedirect[spec.UnitSpecSF.PaletteAddressRedirect[unitID] - 1] * UnitPaletteIndexSize) + UnitPaletteAddressOffset;
        }

        public uint GetCharacterUnitPaletteOffset(int unitID, uint source)
        {
            return (uint)(spec.UnitSpecSF.UnitIndexRedirect[spec.UnitSpecSF.PaletteAddressRedirect[unitID] - 1] * UnitPaletteIndexSize) + source;
        }


        public uint GetCharacterUnitOffset(int index)
        {
            // The character index goes through CharacterAddressRedirect to a unit slot, and the
            // slot is scaled by UnitOffsetSize from UnitOffset.
            return ((uint)CharacterAddressRedirect[index] * UnitOffsetSize) + UnitOffset;
        }

        public uint GetMissileUnitOffset()
        {
            return MissileUnitOffset;
        }

        public uint GetUnitOffset(int index)
        {
            // No redirect is applied here, so index i is simply slot i.
            return UnitOffset + (uint)(UnitOffsetSize * index);
        }

        public string[] GetUnitAddressList()
        {
            List<string> unitAddressList = new List<string>();
            for (int i = 0; i < TotalUnitCount; i++)
            {
                // Each entry is "0x" followed by eight uppercase hex digits, so offset 0x6200
                // gives "0x00006200".
                unitAddressList.Add("0x" + GetUnitOffset(i).ToString("X8"));
            }
            return unitAddressList.ToArray();
        }

        protected void SetupDefGroupRedirect()
        {
            Dictionary<PropertyType, int> redirect = new Dictionary<PropertyType,int>();
            // Each GroupDefGroupHeader type from _2 to _15 maps to its own enum value. Any other
            // property type is absent.
            for (int i = (int)PropertyType.GroupDefGroupHeader_2; i <= (int)PropertyType.GroupDefGroupHeader_15; i++)
            {
                redirect.Add((PropertyType)i, (int)i);

            }
            propertyTypeRedirect = redirect;
            
        }

        public int GetAddressIndex(PropertyType type)
        {
            if (!propertyTypeRedirect.ContainsKey(type))
            {
                throw new ArgumentException("Property Type Does Not Exist");
            }
            return propertyTypeRedirect[type];
        }

        public bool HasPropertyType(PropertyType type)
        {
            return propertyTypeRedirect.ContainsKey(type);
        }

        /// <summary>
        /// UnitTypes follows UnitSet order for TotalUnitCount entries. The match uses GetType
        /// exactly, so a subclass of a listed unit type has no entry and throws.
        /// </summary>
        public override void OnLoadAllUnits()
        {
            List<UnitType> unitTypes = new List<UnitType>();
            Dictionary<Type, UnitType> typeToUnitType = new Dictionary<Type, UnitType>();

            typeToUnitType[typeof(UnitCharacter)] = UnitType.Character;
            typeToUnitType[typeof(UnitMissile)] = UnitType.Missile;
            typeToUnitType[typeof(UnitCar)] = UnitType.Car;

            for (int i = 0; i < TotalUnitCount; i++)
            {                
                unitTypes.Add(typeToUnitType[spec.UnitSet[i].GetType()]);
            }

            UnitTypes = unitTypes.ToArray();

            // Palette group 0 is loaded from the address stored at the first UnitPalettePointers
            // entry.
            LoadPaletteGroup(spec.Data.Get32(UnitPalettePointers[0], 0), 0);
        }

        public override void LoadAllUnits()
        {
            // The check makes loading a one-time step, so calling it a second time throws instead
            // of duplicating units.
            if (UnitSet != null)
            {
                throw new InvalidOperationException("UnitSet already set");
            }

            UnitSet = new List<Unit>();

            for (int i = 0; i < CharacterUnitCount; i++)
            {
                UnitSet.Add(new UnitCharacter(spec, GetCharacterUnitOffset(i), i));
            }

            UnitSet.AddRange(GetAdditionalUnits());

            OnLoadAllUnits();
        }

        public override string[] GetAllUnitNames()
        {
            List<string> allUnitNames = new List<string>();
            // Names come out in order, with UnitNames first and then MiscUnitNames. If either
            // array is null, AddRange throws ArgumentNullException.
            allUnitNames.AddRange(UnitNames);
            allUnitNames.AddRange(MiscUnitNames);
            return allUnitNames.ToArray();

        }
    }
}
