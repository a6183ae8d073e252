/*
 * Maps one unit's table of 32-bit group pointers onto action and property groups. LoadUnit first
 * reads the pointer table, then builds the action groups from it, then has the property loader
 * build the property groups. Each built group is wrapped in a RecordableObserver, so moving a
 * group rewrites the present pointers back into the table. Changes to a property group's maximum
 * are passed to the property loader.
 */
using System.Collections.Generic;
using ObreLor.GameRom;
using ObreLor.Records;
using ObreLor.GameData;
using ObreLor.UnitData;

namespace ObreLor.UnitData {
    public abstract class UnitSF : Unit {
        #region Fields
        /// <summary>
        /// Start of this unit's pointer table in the game data, with one 4-byte entry per group
        /// type.
        /// </summary>
        protected uint address;
        protected PropertyLoader propertyLoader;
        /// <summary>
        /// Shared by all instances; when set, it is called with the unit's index as each instance
        /// is constructed.
        /// </summary>
        public static OnLoadUnitDelegate OnUnitLoaded;
        #endregion

        #region Properties
        public uint Address {
            get { return address; }
        }

        public PropertyLoader PropertyLoader {
            get { return propertyLoader; }
        }
        #endregion

        public UnitSF(GameSpec spec, uint address, int index) : base(spec, index) {
            this.address = address;

            // Table slots 0 to 9 hold action group pointers and slots 10 to 23 hold property group
            // pointers; UpdateGroupAddresses walks these ranges.
            actionGroupStart = 0;
            actionGroupEnd = 9;

            propertyGroupStart = 10;
            propertyGroupEnd = 23;

            if (OnUnitLoaded != null) {
                OnUnitLoaded(index);
            }
        }

        #region Units
        protected override void LoadUnit() {
            LoadAddresses();
            LoadActionGroups();
            LoadPropertyGroups();
        }

        protected override void LoadAddresses() {
            addresses = new List<uint>();

            // Entry g is read at address + 4g, so with address 0x1000 the entry for g = 2 comes
            // from 0x1008.
            for (int g = 0; g < gameSpec.UnitSpecSF.GroupTypeCount; g++) {
                addresses.Add(gameSpec.Data.Get32((uint)(address + (4 * g))));
            }
        }

        protected override void LoadActionGroups() {
            AddAction(ActionType.ClientBehavior1);
            AddAction(ActionType.ClientBehavior2);
            AddAction(ActionType.NormalOperation);
            AddAction(ActionType.Mortals);
            AddAction(ActionType.ClientBehavior3);
            AddAction(ActionType.Throws);
            AddAction(ActionType.Tricks);
            AddAction(ActionType.VictoryPose);
            AddAction(ActionType.SubroutineMortal);
            AddAction(ActionType.LandingBehavior);
        }

        protected override void AddAction(ActionType type) {
            // An ActionType's numeric value is used directly as its slot in the pointer table.
            uint addr = addresses[(int)type];

            // A zero pointer means the unit has no such group, so nothing is created and the type
            // is left out of actionGroups and actionGroupObservables.
            if (addr != 0x00000000) {
                ActionGroup actionGroup = ObreLor.UnitData.ActionGroupSF.GetRecordable(gameSpec, addr, type, this);
                actionGroupObservables[type] = new RecordableObserver(actionGroup, OnUpdateGroupAddress);
                actionGroups.Add(type, actionGroup);
            }
        }

        protected override void AddProperty(PropertyType propertyType, NodeType nodeType, int count) {
            // Property types that this game's unit spec doesn't support are skipped, as are those
            // whose pointer is zero.
            if (gameSpec.UnitSpecSF.HasPropertyType(propertyType)) {
                int addressIndex = gameSpec.UnitSpecSF.GetAddressIndex(propertyType);

                if (addresses[addressIndex] != 0x00000000) {
                    PropertyGroup propertyGroup = PropertyGroup.GetRecordable(gameSpec, addresses[addressIndex], count, nodeType, propertyType, this);
                    propertyObservables[propertyType] = new RecordableObserver(propertyGroup, OnUpdateGroupAddress);
                    propertyGroups.Add(propertyType, propertyGroup);

                    // Ties the group's maximum to the loader, so a later change reaches
                    // PropertyLoader.SetMax through OnMaxPropertyValueChanged.
                    propertyGroup.MaxValueChangedEvent += OnMaxPropertyValueChanged;
                }
            }
        }

        private uint GetPointerOffset(int index) {
            return (uint)(address + (4 * index));
        }

        private void OnUpdateGroupAddress(GameSpec spec, RecordableMoveParams p) {
            UpdateGroupAddresses();
        }

        private void UpdateGroupAddresses() {
            // Writes back every group that is present, whichever one moved, each to the slot
            // numbered by its enum value; missing groups leave their slot untouched.
            for (int a = actionGroupStart; a <= actionGroupEnd; a++) {
                if (actionGroups.ContainsKey((ActionType)a)) {
                    gameSpec.Data.Set32((uint)(address + (a * 4)), actionGroups[(ActionType)a].Address);
                }
                
            }
            for (int p = propertyGroupStart; p <= propertyGroupEnd; p++) {
                if (propertyGroups.ContainsKey((PropertyType)p)) {
                    gameSpec.Data.Set32((uint)(address + (p * 4)), propertyGroups[(PropertyType)p].Address);
                }
                
            }
        }

        public override uint GetAddress(PropertyType type) {
            if (type == PropertyType.EnemyCtrl) {
                // EnemyCtrl comes from a separate table indexed by unit, so for Index 3 the
                // pointer is read at EnemyCtrlPointerOffset + 12.
                return gameSpec.Data.Get32((uint)(gameSpec.UnitSpecSF.EnemyCtrlPointerOffset + (Index * 4)));
            } else {
                return addresses[gameSpec.UnitSpecSF.GetAddressIndex(type)];
            }
        }

        public override uint GetAddress(ActionType type) {
            return addresses[(int)type];
        }

        protected override void OnCallLoadPropertyGroup(PropertyType type, NodeType nodeType) {
            // The entry count passed on is the maximum the loader currently holds for this
            // property type.
            AddProperty(type, nodeType, propertyLoader.GetMax(type));
        }
        #endregion

        #region Properties
        protected override void LoadPropertyGroups() {
            // When GetGuideDataAsBase is false the loader reads from the guide, otherwise from the
            // game data; the guide data is updated afterward in both cases.
            if (!gameSpec.GetGuideDataAsBase) {
                propertyLoader.LoadFromGuide();
            } else {
                propertyLoader.LoadFromData();
            }
            propertyLoader.UpdateGuideData();
        }

        public override void OnMaxPropertyValueChanged(PropertyType type, int newMax) {
            PropertyLoader.SetMax(type, newMax);
        }
        #endregion

        public override string GetActionGroupName(int index) {
            return DescSF.CategoryNames[index];
        }
    }
}
