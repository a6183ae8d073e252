/*
 * Base for game units. It keeps the unit's index, its action and property groups keyed by type, an
 * observer per group type, and the game spec it reads from. Subclasses supply loading, address
 * lookup and the nested action and palette members; the virtual ones here throw
 * InvalidOperationException until they are overridden. Property counts live in the spec's
 * PropertyMaxMasterList, keyed first by unit index and then by property type. Because of that, the
 * counts are held by the spec and not by the unit object.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;

using ObreLor.GameData;
using ObreLor.GameRom;
using ObreLor.Records;
using ObreLor.Sprites;

namespace ObreLor.UnitData
{
    public abstract class Unit
    {
        #region declares

        protected int index;
        protected int actionGroupStart;
        protected int actionGroupEnd;

        protected int propertyGroupStart;
        protected int propertyGroupEnd;

        protected List<UInt32> addresses = new List<UInt32>();

        protected Dictionary<ActionType, ActionGroup> actionGroups = new Dictionary<ActionType, ActionGroup>();
        protected Dictionary<PropertyType, PropertyGroup> propertyGroups = new Dictionary<PropertyType, PropertyGroup>();

        protected GameSpec gameSpec;

        protected Dictionary<ActionType, RecordableObserver> actionGroupObservables = new Dictionary<ActionType, RecordableObserver>();
        protected Dictionary<PropertyType, RecordableObserver> propertyObservables = new Dictionary<PropertyType, RecordableObserver>();

        #endregion

        protected abstract void LoadAddresses();
        protected abstract void LoadUnit();

        protected abstract void LoadActionGroups();
        protected abstract void LoadPropertyGroups();

        public abstract UInt32 GetAddress(PropertyType type);
        public abstract UInt32 GetAddress(ActionType type);

        protected abstract void OnCallLoadPropertyGroup(PropertyType type, NodeType nodeType);

        public abstract void OnMaxPropertyValueChanged(PropertyType type, int newMax);

        protected abstract void AddAction(ActionType type);

        protected abstract void AddProperty(PropertyType propertyType, NodeType nodeType, int count);

        /// <summary>
        /// Counts the entries of the dictionary the actionGroups field currently refers to.
        /// Subclass constructors may replace that dictionary.
        /// </summary>
        public int NumActionGroups { get { return ActionGroups.Count; } }

        public abstract string GetActionGroupName(int index);

        public Dictionary<ActionType, ActionGroup> ActionGroups { get { return actionGroups; } }
        public Dictionary<PropertyType, PropertyGroup> PropertyGroups { get { return propertyGroups; } }
        public int Index { get { return index; } }


        /// <summary>
        /// Only stores the spec and the index. The subclass constructors shown set up their loader
        /// and then call LoadUnit themselves.
        /// </summary>
        public Unit(GameSpec spec
            , int index)
        {
            gameSpec = spec;
            this.index = index;
        }

        /// <summary>
        /// Returns -1 when the spec has no entry for this unit and type. When getAction is given,
        /// its value replaces the lookup and is written back. For example, a stored 4 with a
        /// getAction returning 6 gives 6 and stores 6.
        /// </summary>
        public int GetPropertyCount(PropertyType src, Func<int> getAction = null)
        {
            int result = gameSpec.PropertyMaxMasterList.ContainsKey(index) && gameSpec.PropertyMaxMasterList[index].ContainsKey(src) ? gameSpec.PropertyMaxMasterList[index][src] : -1;

            if (getAction != null)
            {
                result = getAction();
                SetPropertyCount(src, result);
            }

            return result;
        }

        public void SetPropertyCount(PropertyType src, int count)
        {
            // Creates this unit's inner dictionary on the first write. An existing count for the
            // same type is overwritten.
            if (!gameSpec.PropertyMaxMasterList.ContainsKey(index))
            {
                gameSpec.PropertyMaxMasterList[index] = new Dictionary<PropertyType, int>();
            }

            gameSpec.PropertyMaxMasterList[index][src] = count;
        }

        public ActionGroup GetActionGroup(ActionType type)
        {
            if (actionGroups.ContainsKey(type))
            {
                return actionGroups[type];
            }

            return null;
        }

        public PropertyGroup GetPropertyGroup(PropertyType type)
        {
            if (propertyGroups.ContainsKey(type))
            {
                return propertyGroups[type];
            }

            return null;
        }

        public bool GroupExists(PropertyType type)
        {
            return propertyGroups.ContainsKey(type);
        }

        public bool GroupExists(ActionType type)
        {
            return actionGroups.ContainsKey(type);
        }

        /// <summary>
        /// Returns null for an index past the end. An unknown type throws KeyNotFoundException from
        /// the indexer, and a negative index goes on to GetNode.
        /// </summary>
        public DataNode GetPropertyNode(PropertyType type, int index)
        {
            if (propertyGroups[type].DataNodes.Count <= index)
            {
                return null;
            }

            return propertyGroups[type].GetNode(index);
        }

        /// <summary>
        /// The base returns 0 for units that do not override this.
        /// </summary>
        public virtual UInt32 GetGameLookupAddress()
        {
            return 0;
        }

        /// <summary>
        /// The order follows the dictionary's key enumeration, not the numeric order of
        /// PropertyType.
        /// </summary>
        public UInt32[] GetPropertyGroupOffsets()
        {
            List<uint> result = new List<uint>();

            PropertyType[] keys = propertyGroups.Keys.ToArray();
            for (int i = 0; i < keys.Length; i++)
            {
                result.Add(propertyGroups[keys[i]].Address);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Throws unless a subclass overrides it, as do NestedActionPtrs, GetNestedAction and
        /// GetPaletteSet below.
        /// </summary>
        public virtual String[] GetNestedActionNames()
        {
            throw new InvalidOperationException("GetNestedActionNames: Must be implemented in sub-class");
        }

        public virtual UInt32[] NestedActionPtrs
        {
            get { throw new InvalidOperationException("NestedActionPtrs: Must be implemented in sub-class"); }
        }
        
        public virtual UnitAction GetNestedAction(int index)
        {
            throw new InvalidOperationException("GetNestedAction: Must be implemented in sub-class");
        }

        public virtual GamePalette GetPaletteSet(int colorNum)
        {
            throw new InvalidOperationException("GetPaletteSet: Must be implemented in sub-class");
        }
    }
}
