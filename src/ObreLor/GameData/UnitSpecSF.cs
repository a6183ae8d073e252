/*
 * Extends UnitSpec with the layout data used to find units in game data: base offsets, record
 * sizes, counts and redirect tables. Small arithmetic helpers turn these into addresses.
 * LoadAllUnits builds the unit list once: character units at redirected offsets first, then
 * whatever GetAdditionalUnits returns, then OnLoadAllUnits. OnLoadAllUnits classifies every unit
 * by its runtime type and loads palette group 0. LoadPalletGroup flattens each character's primary
 * and then secondary colour maps into one array, giving each map its running index, and records
 * the resulting RecordablePalletMap in CharPalletMaps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.UnitData;

using LorleRel.UnitData;

using ObreLor.Sprites;



namespace ObreLor.GameData
{
    public abstract class UnitSpecSF : UnitSpec
    {

        #region Offsets
        public uint UnitOffset;
        public uint UnitOffsetSize;
        public int CharacterUnitCount;
        public int GroupTypeCount;
        /// <summary>
        /// Maps a property type to its address index. It stays unset until something assigns it,
        /// such as SetupDefGroupRedirect. GetAddressIndex and HasPropertyType read it.
        /// </summary>
        protected Dictionary<PropertyType,int> propertyTypeRedirect;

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
        
        public uint UnitPalletSideSize;
        
        public uint SAEffectOffset;
        public uint SAEffectIndexSize;
        
        public uint EnemyCtrlPointerOffset;

        public int OrbitalBasisAddressCount;

        public string[] MiscUnitNames;

        public uint[] OrbitalBasisOffsets;

        public int[] GroupIndexesFromGameRef;

        public uint UnitCommandAddress;
        public uint CharCommandAddress;

        public uint UnitButtonPressOffset;

        public int NumBanksNormals;

        public int CharColorPalletIndexCount;

        public int[] DefaultSpriteIDs;



        protected NodeHelper nodeHelper;

        /// <summary>
        /// Supplies the non-character units that LoadAllUnits appends after the characters. Their
        /// order fixes their indexes in UnitSet.
        /// </summary>
        protected abstract Unit[] GetAdditionalUnits();

        public NodeHelper NodeHelper
        {
            get
            {
                return nodeHelper;
            }
        }

        #endregion

        private List<RecordablePalletMap> charPalletMaps = new List<RecordablePalletMap>();

        /// <summary>
        /// SetNodeHelper runs in this constructor body, so an override in a subclass runs before
        /// that subclass's own constructor body.
        /// </summary>
        public UnitSpecSF(GameSpec spec)
            : base(spec)
        {
            this.SetNodeHelper();
        }

        public List<RecordablePalletMap> CharPalletMaps
        {
            get
            {
                return charPalletMaps;
            }
        }

        /// <summary>
        /// Map indexes run on without a break across characters. With two characters of 3 colours
        /// each, character one's primaries get 0–2 and its secondaries 3–5, then character two's
        /// primaries get 6–8 and its secondaries 9–11. Only group 0 is passed UnitPalletPointers;
        /// every other group passes null.
        /// </summary>
        public RecordablePalletMap LoadPalletGroup(uint groupAddress,int palletGroup)
        {
            List<PalletMap> allMaps = new List<PalletMap>();
            int mapIndex = 0;
            for (int i = 0; i < this.CharacterUnitCount; i++)
            {
                // IndexOf finds which slot of PalletAddressRedirect holds the value i+1. That slot
                // is then located in UnitIndexRedirect to give the UnitSet index. If either value
                // is absent, IndexOf returns -1 and the UnitSet lookup fails.
                int palletAddress = Array.IndexOf(this.PalletAddressRedirect, i + 1);
                int baseIndex = Array.IndexOf(this.UnitIndexRedirect, palletAddress);
                // Reads spec.UnitSet, so that list must already be filled. The cast requires the
                // entry to be a character unit.
                CharPalletGroup palletGroup1 = ((UnitCharacter)this.spec.UnitSet[baseIndex]).PalletEngine.GetPalletGroup(palletGroup);
                for (int j = 0; j < palletGroup1.ColorCount; j++)
                {
                    allMaps.Add((PalletMap)palletGroup1.ColorEntityPrimary[j]);
                    palletGroup1.ColorEntityPrimary[j].SetIndex(mapIndex);
                    mapIndex++;
                }
                for (int k = 0; k < palletGroup1.ColorCount; k++)
                {
                    allMaps.Add((PalletMap)palletGroup1.ColorEntitySecondary[k]);
                    palletGroup1.ColorEntitySecondary[k].SetIndex(mapIndex);
                    mapIndex++;
                }
            }

            uint[] parray = null;
            if (palletGroup == 0)
            {
                parray = this.UnitPalletPointers;
            }

            RecordablePalletMap rpm = new RecordablePalletMap(this.spec, groupAddress, allMaps.ToArray(),parray,typeof(PalletMapSF),true);
            charPalletMaps.Add(rpm);
            return rpm;
        }

        protected virtual void SetNodeHelper()
        {
            this.nodeHelper = new NodeHelper();
        }

        /// <summary>
        /// A type with no entry throws InvalidOperationException instead of a missing-key error.
        /// </summary>
        public LorleRel.GameRom.NodeType ProperClsnType(PropertyType type)
        {
            if (!properClsnType.ContainsKey(type))
                throw new InvalidOperationException("Invalid Node Type");
            return properClsnType[type];
        }

        public uint GetCharacterUnitPalletOffset(int unitID)
        {
            // PalletAddressRedirect holds values read as 1-based positions, hence the -1. Example:
            // if it holds 3 and UnitIndexRedirect[2] is 5, with UnitPalletIndexSize 0x20, the
            // result is 0xA0 + UnitPalletAddressOffset.
            return ((uint)spec.UnitSpecSF.UnitIndexRedirect[spec.UnitSpecSF.PalletAddressRedirect[unitID] - 1] * this.UnitPalletIndexSize) + this.UnitPalletAddressOffset;
        }
        /// <summary>
        /// Same index arithmetic, but added to a base supplied by the caller instead of
        /// UnitPalletAddressOffset.
        /// </summary>
        public uint GetCharacterUnitPalletOffset(int unitID,uint source)
        {
            return ((uint)spec.UnitSpecSF.UnitIndexRedirect[spec.UnitSpecSF.PalletAddressRedirect[unitID] - 1] * this.UnitPalletIndexSize) + source;
        }

        public uint GetCharacterUnitOffset(int index)
        {
            // An int times a uint is computed as long in C#, then truncated to uint before
            // UnitOffset is added. Example: redirect 4, size 0x40 and offset 0x1000 give 0x1100.
            return (uint)(this.CharacterAddressRedirect[index] * this.UnitOffsetSize) + this.UnitOffset;
        }

        public uint GetMissileUnitOffset()
        {
            return MissileUnitOffset;
        }

        public uint GetUnitOffset(int index)
        {
            // No redirect is applied here; records are taken in sequence. Both factors are widened
            // to ulong before multiplying, then the product is cast to uint. Example: index 2,
            // size 0x40 and offset 0x1000 give 0x1080.
            return this.UnitOffset + (uint)((ulong)this.UnitOffsetSize * (ulong)index);
        }
        public string[] GetUnitAddressList()
        {
            List<string> addressList = new List<string>();
            for(int i=0; i<this.TotalUnitCount; i++)
            {
                // Each entry is 0x followed by eight uppercase hex digits, one for each unit index
                // from 0 to TotalUnitCount-1.
                addressList.Add("0x"+ GetUnitOffset(i).ToString("X8"));
            }
            return addressList.ToArray();
        }

        #region Group Redirects
        protected void SetupDefGroupRedirect()
        {
            Dictionary<PropertyType, int> redirectDict = new Dictionary<PropertyType, int>();
            // Maps each of the fourteen property types with underlying values 10 through 23 to
            // that same number.
            for (int i = 10; i <= 23; i++)
            {
                redirectDict.Add((PropertyType)i, i);
            }
            this.propertyTypeRedirect = redirectDict;
        }

        public int GetAddressIndex(PropertyType type)
        {
            // Unlike HasPropertyType, this throws ArgumentException for an unmapped type instead
            // of returning false.
            if(!propertyTypeRedirect.ContainsKey(type))
            {
                throw new ArgumentException("Property Type Does Not Exist");
            }
            return this.propertyTypeRedirect[type];
        }
        public bool HasPropertyType(PropertyType type)
        {
           return this.propertyTypeRedirect.ContainsKey(type);
        }
        #endregion

        public override void OnLoadAllUnits()
        {
            List<UnitType> unitTypes = new List<UnitType>();
            Dictionary<Type, UnitType> typeMap = new Dictionary<Type, UnitType>();
            typeMap[typeof(UnitCharacter)] = UnitType.Character;
            typeMap[typeof(UnitMissile)] = UnitType.Missile;
            typeMap[typeof(UnitCar)] = UnitType.Car;
            for (int i = 0; i < this.TotalUnitCount; i++)
            {
                // GetType must match one of the three keys exactly. Any other runtime type,
                // including a subclass of these, throws KeyNotFoundException.
                unitTypes.Add(typeMap[spec.UnitSet[i].GetType()]);
            }
            this.UnitTypes = unitTypes.ToArray();
            // Get32 is given the first entry of UnitPalletPointers, and the value it returns is
            // used as group 0's address. LoadPalletGroup reads spec.UnitSet, so this step runs
            // after the unit types are set.
            LoadPalletGroup(spec.Data.Get32(this.UnitPalletPointers[0], 0), 0);
        }

        public override void LoadAllUnits()
        {
            // A second call throws, so the unit list is built only once per instance.
            if (this.UnitSet != null)
                throw new InvalidOperationException("UnitSet already set");

            this.UnitSet = new List<LorleRel.UnitData.Unit>();

            for (int i = 0; i < this.CharacterUnitCount; i++)
            {
                // Characters take UnitSet indexes 0 through CharacterUnitCount-1, each built at
                // the offset from its redirect entry.
                this.UnitSet.Add(new UnitCharacter(this.spec, this.GetCharacterUnitOffset(i), i));
            }

            this.UnitSet.AddRange(GetAdditionalUnits());

            // Runs last, after characters and the additional units have both been added.
            this.OnLoadAllUnits();

        }

        public override string[] GetAllUnitNames()
        {
            List<string> allnames = new List<string>();
            // Names come in order: UnitNames, then MiscUnitNames. If MiscUnitNames is null,
            // AddRange throws.
            allnames.AddRange(UnitNames);
            allnames.AddRange(MiscUnitNames);
            return allnames.ToArray();
        }
        
    }
}
