using System;
using System.Collections.Generic;
using System.Linq;

using ObreLor.Data;
using ObreLor.GameUnit;
using ObreLor.GameRom;
using ObreLor.Records;
using ObreLor.Sprites;
using ObreLor.User;
using ObreLor.GameData;


namespace ObreLor.UnitData
{
    /// <summary>
    /// For JJBA, only character files will exist, since the game will only use GBA memory.
    /// BIOS data is not expected and the ROM will likely emulate as a multicart
    /// </summary>
    public class UnitJJ : Unit
    {
        private int actionGroupCount;
        private UnitSpecJJBA unitSpecJJBA;

        // Stores the pointers that will later be used to determine if an action should be added from the nested map
        // or actions. Once this set is complete the list will be discarded
        private List<UInt32> nestedActionQueue;

        private MappedRecordableList nestedActions;

        /// <summary>
        /// Stores all actions that will be given to a unit upon completion of loading
        /// </summary>
        private Dictionary<UInt32, ActionTemporaryJJ> pendingActionMap;
        private UInt32[] nestedChildActionPtrs;


        // Contains a reference to all actions that have been loaded into various locations
        private HashSet<UInt32> actionHash;

        // List of nested action locations and their group count
        private List<Tuple<UInt32, int>> nestedGroups;
        private Dictionary<UInt32, Tuple<int, int>> nestedGroupMap;

        ThrowSpecJJBA throwSpec;


        public MappedRecordableList NestedActions { get { return nestedActions; } }


        public Dictionary<UInt32, ActionTemporaryJJ> PendingActionMap { get { return pendingActionMap; } }

        public override UInt32[] NestedActionPtrs { get { return NestedActions.GetAddressList(); } }

        public UInt32[] NestedChildActionPtrs { get { return nestedChildActionPtrs; } }

        public HashSet<UInt32> ActionHash { get { return actionHash; } }


        public static OnLoadUnitDelegate OnUnitLoaded;

        // We know that this will only be character files, so no need to check
        public UnitJJ(GameSpec spec, int index)
            : base(spec, index)
        {
            unitSpecJJBA = (UnitSpecJJBA)spec.UnitSpecJJ;

            // LoadAddresses reads this count, so it must be set before LoadUnit runs.
            actionGroupCount = unitSpecJJBA.ActionAddresses[index].Length;
            actionGroupStart = 0;
            actionGroupEnd = 0;

            LoadUnit();

            actionGroupCount = unitSpecJJBA.ActionAddresses[index].Length;

            // Listeners are notified only after the unit has fully loaded.
            if(OnUnitLoaded != null)
            {
                OnUnitLoaded(index);
            }
        }

 

        /// <summary>
        /// Loads address and unit data for a specified character
        /// </summary>
        protected override void LoadUnit()
        {
            // Get the lists that will save time when deciding whether an action should be loaded or not
            nestedGroups = ((GameJJBA)gameSpec).PendingNestedGroups[index];
            // Both lists are looked up by unit index. Order below matters: LoadAddresses builds
            // nestedGroupMap for AddAction, and LoadActionGroups creates nestedActions before
            // LoadNestedActions fills it.
            pendingActionMap = ((GameJJBA)gameSpec).PendingParentActionMap[index];

            // Quick load address list
            LoadAddresses();
            
            // load actionGroups
            LoadActionGroups();
           
            // Load the nested actions
            LoadNestedActions();
            nestedActionQueue = null;

            // Resolve any action intercepts
            FixIntercepts();

            // Properties
            LoadPropertyGroups();
        }

        public override GamePalette GetPaletteSet(int colorNum)
        {
            return unitSpecJJBA.MasterPaletteSet[index][UnitPaletteTypeJJ.Main][colorNum];
        }

        public override string GetActionGroupName(int index)
        {
            return string.Format("Group #{0}", index + 1);
        }

        protected override void AddAction(ActionType type)
        {

            UInt32 address = addresses[(int)type];
            UInt16 gCount;

            // An address of 0 means the group is absent
            if (address == 0)
            {
                return;
            }

            // Nested group addresses were stored 4 bytes on, so subtracting 4 gives the map key.
            // Otherwise the 16-bit value 2 bytes before the group holds the last index, so the
            // count is that value plus 1.
            if(nestedGroupMap.ContainsKey(address - 4))
            {
                // This is a nested group, find the count from the nested list
                gCount = (UInt16)nestedGroupMap[address - 4].Item2;
            }
            else
            {
                // normal group
                // Group count goes by index
                gCount = (UInt16)(gameSpec.Data.Get16(address, -2) + 1);
            }

            // Check for existence
            if (address != 0)
            {
                ActionGroupJJ actionGroup = ActionGroupJJ.GetRecordable(gameSpec, address, type, this, gCount, true);

                // confirm addresses map after sizes are confirmed;
                actionGroups.Add(type, actionGroup);
                return;
            }
        }

        public System.Drawing.Color[] GetDefaultPalette()
        {
            // The table entry is the unit's redirect value times the entry size. It holds a 32-bit
            // pointer that is rebased by 0x400000 before the palette is read.
            var palAddress = gameSpec.Data.Get32(gameSpec.UnitSpec.UnitPaletteAddressOffset,
                             ((int)gameSpec.UnitSpec.PaletteIndexSize * gameSpec.UnitSpec.PaletteAddressRedirect[index]));
            return PaletteService.GetPalette(gameSpec, palAddress - 0x400000);
        }

        /// <summary>
        /// Call last after all unit actions have been loaded
        /// </summary>
        public void LoadNestedActions()
        {
            // Perform the check, since they are in order, can directly assign pointers. 
            List<UInt32> pendingNestedActions = ((GameJJBA)gameSpec).PendingNestedActions[index];

            // One slot per pending nested action. Slots stay 0 except for child actions.
            nestedChildActionPtrs = new UInt32[pendingNestedActions.Count];

            for (int i = 0; i < pendingNestedActions.Count; i++)
            {
                UInt32 currAddress = pendingNestedActions[i];

                // Child actions get a null map entry and keep their address for a later blind
                // load. Others are created and removed from the pending map.
                if (gameSpec.ChildParentMap.ContainsChild(currAddress))
                {
                    nestedActions.AddMap(null);
                    nestedChildActionPtrs[i] = currAddress;
                }
                else
                {
                    nestedActions.AddMap(UnitActionJJ.GetRecordable(gameSpec, pendingNestedActions[i], this, true));
                }
            }

            // All the actions should be removed
            if(pendingActionMap.Count > 0)
            {
                throw new Exception("Not expeding any pending actions to load");
            }
        }

        /// <summary>
        /// Non-child nested actions come from the map. A child action is built anew with finalize
        /// false on every call, and a zero slot throws.
        /// </summary>
        public override UnitAction GetNestedAction(int index)
        {
            // First, see if the action exists in the nested actions
            UnitAction retVal = (UnitAction)nestedActions.GetMap(index);

            if (retVal != null)
            {
                return retVal;
            }

            // This is a blind load
            UInt32 holdAddress = nestedChildActionPtrs[index];

            if(holdAddress == 0)
            {
                throw new Exception("Cannot resolve nested index");
            }

            return new UnitActionJJ(gameSpec, holdAddress, this, false);
        }

        public override string[] GetNestedActionNames()
        {
            // Names are the nested action addresses as 8-digit hex.
            int count = nestedActions.MapCount;
            string[] retVal = new string[nestedActions.MapCount];
            UInt32[] addressHold = NestedActionPtrs;

            for (int i = 0; i < count; i++)
            {
                retVal[i] = string.Format("{0:X8}", addressHold[i]);
            }

            return retVal;
        }

        public void FixIntercepts()
        {
        }

        /// <summary>
        /// returns the highest collision index amongst all actions
        /// </summary>
        /// <returns></returns>
        private int GetMaxClsn()
        {
            int maxCount = 0;


            // Get highest allCollision index from all actions
            // iterate through all
            foreach (ActionType actionType in actionGroups.Keys.ToArray())
            {
                // Iterate through all groups
                ActionGroup actionGroup = actionGroups[actionType];

                for (int i = 0; i < actionGroup.Count; i++)
                {
                    // iterate each action
                    UnitActionJJ actionJJ = (UnitActionJJ)actionGroup.GetAction(i);

                    if (actionJJ != null)
                    {
                        for (int j = 0; j < actionJJ.Count; j++)
                        {
                            DataNode dataNode = actionGroup.GetAction(i).GetNode(j);

                            // Keep the highest value found
                            if ((dataNode is IUsesAllCollision) &&
                                (maxCount < ((IUsesAllCollision)dataNode).AllCollisionIndex))
                            {
                                maxCount = (int)((IUsesAllCollision)dataNode).AllCollisionIndex;
                            }
                        }
                    }
                }
            }


            for (int i = 0; i < nestedActions.MapCount; i++)
            {
                UnitActionJJ actionJJ = (UnitActionJJ)NestedActions.GetMap(i);

                for (int j = 0; j < actionJJ.Count; j++)
                {
                    UpdateMaxCollision(ref maxCount, actionJJ.GetNode(j));
                }
            }

            return maxCount;
        }

        private void UpdateMaxCollision(ref int count, DataNode source)
        {
            if ((source is IUsesAllCollision) && (count < ((IUsesAllCollision)source).AllCollisionIndex))
            {
                count = (int)((IUsesAllCollision)source).AllCollisionIndex;
            }
        }

        // Might get deprecated
        public override uint GetAddress(PropertyType type)
        {
            return propertyGroups[type].Address;
        }

        public override uint GetAddress(ActionType type)
        {
            return actionGroups[type].Address;
        }

        /// <summary>
        /// JJBA property groups are placed by LoadPropertyGroups, not through a property loader, so
        /// these two are not used for this game.
        /// </summary>
        protected override void OnCallLoadPropertyGroup(PropertyType type, NodeType nodeType)
        {
            throw new InvalidOperationException("OnCallLoadPropertyGroup: Not used for JJBA");
        }

        protected override void AddProperty(PropertyType propertyType, NodeType nodeType, int count)
        {
            throw new InvalidOperationException("AddProperty: Not used for JJBA");
        }

        /// <summary>
        /// nestedActions must exist before LoadNestedActions runs. Its callback does nothing for
        /// this game.
        /// </summary>
        protected override void LoadActionGroups()
        {
            // Collect properties from the child actions that get loaded separately
            nestedActions = new MappedRecordableList(gameSpec, (x) => { ;/* Empty for JJBA */ });

            // Need to determine if this unit is hosting a pointer into another location
            // Hopefully none of them are child locations and don't need to build any new records
            for (int i = 0; i < addresses.Count; i++)
            {
                // Covers plain and nested group addresses alike, each position cast to an
                // ActionType.
                AddAction((ActionType)i);
            }
        }

        /// <summary>
        /// All-collision has no fallback (-1), so its count must come from the guide. Standard
        /// collision falls back to 512.
        /// </summary>
        protected override void LoadPropertyGroups()
        {
            // All Collision
            LoadPropertyGroup(PropertyType.AllCollision, NodeType.AllCollisionJJBA,
                (((UnitSpecJJBA)gameSpec.UnitSpec).GetAllCollisionOffset(index)), -1);

            // Standard Collision
            LoadPropertyGroup(PropertyType.StandardCollision, NodeType.Collision4,
                (((UnitSpecJJBA)gameSpec.UnitSpec).GetStandardCollisionOffset(index)),
                 512);
        }

        private void LoadPropertyGroup(PropertyType srcType, NodeType srcNodeType, UInt32 address, int baseCount)
        {
            // The guide's count wins, otherwise fall back to the base count
            int count = PropertyGuide.GetValue(gameSpec, index, srcType);

            // A guide value of 0 counts as unset. A base count of -1 means no fallback is allowed.
            if (count == 0)
            {
                if (baseCount == -1)
                {
                    throw new ArgumentException("Count must be defined in guide");
                }

                count = baseCount;
            }

            propertyGroups[srcType] = PropertyGroup.GetRecordable(gameSpec, address, count, srcNodeType, srcType, this);
            // Moving the group rewrites pointers from its old address to its new one.
            propertyObservables[srcType] = new RecordableObserver(propertyGroups[srcType], new RecordableMove(OnUpdateGroupAddress), null);
            // A raised maximum is stored back into the guide, so the next load uses it as the
            // count.
            propertyGroups[srcType].MaxValueChangedEvent += OnMaxPropertyValueChanged;
        }

        private void OnUpdateGroupAddress(GameSpec spec, RecordableMoveParams moveParams)
        {
            spec.PointerMap.UpdatePointers(new UInt32[] { moveParams.FromAddress }, new UInt32[] { moveParams.ToAddress }, false);
        }


        #region Hashing and actiongroup mapping
        private void LoadStandardCollisions()
        {
        }

        /// <summary>
        /// Loads the address range of the unit
        /// </summary>
        protected override void LoadAddresses()
        {
            // Action group addresses come first, so their positions line up with the spec's action
            // address list. Nested group addresses follow.
            for (int i = 0; i < actionGroupCount; i++)
            {
                addresses.Add(unitSpecJJBA.ActionAddresses[index][i]);
            }

            // Add primaries

            nestedGroupMap = new Dictionary<uint, Tuple<int, int>>();


            for (int i = 0; i < nestedGroups.Count; i++)
            {
                UInt32 holdAddress = nestedGroups[i].Item1;

                // Stored 4 bytes past the nested entry, and AddAction subtracts 4 to look it up. A
                // duplicate nested address throws.
                addresses.Add(holdAddress + 4);

                // Add to the Action nest map. Primary address will be neg 4 
                if (nestedGroupMap.ContainsKey(holdAddress))
                {
                    throw new InvalidOperationException("Key already exists");
                }

                // Keeps the group's position in the address list and its group count. With 5
                // action groups, the first nested group gets position 5.
                nestedGroupMap[holdAddress] = new Tuple<int, int>(addresses.Count - 1, nestedGroups[i].Item2);
            }
        }

        public override void OnMaxPropertyValueChanged(PropertyType type, int newMax)
        {
            PropertyGuide.SetValue(gameSpec, index, type, newMax);
        }



        #endregion
    }
}
