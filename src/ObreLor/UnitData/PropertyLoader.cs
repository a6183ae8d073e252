using System;
using System.Collections.Generic;

using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData
{
    /// <summary>
    /// Finds the entry count of each property group of an SF unit and asks the unit to load the
    /// group through CallLoadGroup. The counts are kept here as the unit's maxima and written back
    /// to the guide by UpdateGuideData.
    /// </summary>
    public abstract class PropertyLoader
    {
        public delegate void OnCallLoadGroupDelegate(PropertyType type, NodeType nodeType);

        public OnCallLoadGroupDelegate CallLoadGroup;

        protected GameSpec gameSpec;
        protected UnitSF unit;

        // Types in load order, each with the node type its group holds.
        protected List<Tuple<PropertyType, NodeType>> propertyTypes = new List<Tuple<PropertyType, NodeType>>();
        protected Dictionary<PropertyType, int> maxValues = new Dictionary<PropertyType, int>();

        // The field of an all-collision entry that names a box of each collision group.
        private static readonly Dictionary<PropertyType, string> boxFields = new Dictionary<PropertyType, string>() {
            { PropertyType.HittableCollision, "hittable" },
            { PropertyType.ExtendedCollision, "extended" },
            { PropertyType.ThrowCollision, "throw" },
            { PropertyType.ThrowableCollision, "throwable" },
            { PropertyType.AttackCollision, "attack" },
            { PropertyType.BaseCollision, "base" }
        };


        public PropertyLoader(GameSpec spec, UnitSF unit)
        {
            gameSpec = spec;
            this.unit = unit;
        }

        /// <summary>
        /// Adds the property types every SF unit holds, in the order of the base property tables.
        /// Collision groups take the game's node type for that collision.
        /// </summary>
        protected void AddStandardTypes()
        {
            AddType(PropertyType.TweakMotion, NodeType.TweakMotion);
            AddType(PropertyType.Acceleration, NodeType.Acceleration);
            AddType(PropertyType.SupportGraphicsExt, NodeType.SupportGfxSpecExt);
            AddType(PropertyType.SupportGraphics, NodeType.SupportGfxSpec);
            AddType(PropertyType.ThrownOpponentSpec, NodeType.ThrownOpponentSpec);
            AddType(PropertyType.AllCollision, gameSpec.UnitSpecSF.ProperClsnType(PropertyType.AllCollision));
            AddType(PropertyType.HittableCollision, gameSpec.UnitSpecSF.ProperClsnType(PropertyType.HittableCollision));
            AddType(PropertyType.ExtendedCollision, gameSpec.UnitSpecSF.ProperClsnType(PropertyType.ExtendedCollision));
            AddType(PropertyType.BaseCollision, gameSpec.UnitSpecSF.ProperClsnType(PropertyType.BaseCollision));
            AddType(PropertyType.ThrowCollision, gameSpec.UnitSpecSF.ProperClsnType(PropertyType.ThrowCollision));
            AddType(PropertyType.ThrowableCollision, gameSpec.UnitSpecSF.ProperClsnType(PropertyType.ThrowableCollision));
            AddType(PropertyType.AttackCollision, gameSpec.UnitSpecSF.ProperClsnType(PropertyType.AttackCollision));
            AddType(PropertyType.AttackDetails, NodeType.AttackDetails);
            AddType(PropertyType.EnemyCtrl, NodeType.EnemyCtrl);
        }

        protected void AddType(PropertyType type, NodeType nodeType)
        {
            propertyTypes.Add(new Tuple<PropertyType, NodeType>(type, nodeType));
        }

        /// <summary>
        /// Returns 0 for a type that has no maximum yet.
        /// </summary>
        public int GetMax(PropertyType type)
        {
            return maxValues.ContainsKey(type) ? maxValues[type] : 0;
        }

        public void SetMax(PropertyType type, int newMax)
        {
            maxValues[type] = newMax;
        }

        /// <summary>
        /// Each count is the one stored in the guide; a type the guide lacks counts 0.
        /// </summary>
        public void LoadFromGuide()
        {
            for (int i = 0; i < propertyTypes.Count; i++)
            {
                SetMax(propertyTypes[i].Item1, Math.Max(0, unit.GetPropertyCount(propertyTypes[i].Item1)));
                CallLoadGroup(propertyTypes[i].Item1, propertyTypes[i].Item2);
            }
        }

        /// <summary>
        /// The guide's count is the base, raised to cover the highest index that the unit's loaded
        /// actions use. For example, a motion using all collision index 40 makes the count at least
        /// 41.
        /// </summary>
        public void LoadFromData()
        {
            for (int i = 0; i < propertyTypes.Count; i++)
            {
                int count = Math.Max(unit.GetPropertyCount(propertyTypes[i].Item1), GetCountFromData(propertyTypes[i].Item1));

                SetMax(propertyTypes[i].Item1, Math.Max(0, count));
                CallLoadGroup(propertyTypes[i].Item1, propertyTypes[i].Item2);
            }
        }

        /// <summary>
        /// Stores every maximum in the guide, so the next load starts from it.
        /// </summary>
        public void UpdateGuideData()
        {
            for (int i = 0; i < propertyTypes.Count; i++)
            {
                unit.SetPropertyCount(propertyTypes[i].Item1, GetMax(propertyTypes[i].Item1));
            }
        }

        /// <summary>
        /// Only all collision and attack details are indexed from the action nodes, and the
        /// collision boxes from the all-collision entries (loaded before them); any other type
        /// gives 0.
        /// </summary>
        protected virtual int GetCountFromData(PropertyType type)
        {
            int count = 0;

            if (boxFields.ContainsKey(type) && unit.GroupExists(PropertyType.AllCollision))
            {
                foreach (DataNode node in unit.GetPropertyGroup(PropertyType.AllCollision).DataNodes)
                {
                    count = Math.Max(count, (int)node.GetValue(boxFields[type]) + 1);
                }
            }

            if (type != PropertyType.AllCollision && type != PropertyType.AttackDetails)
            {
                return count;
            }

            foreach (ActionGroup actionGroup in unit.ActionGroups.Values)
            {
                for (int i = 0; i < actionGroup.Count; i++)
                {
                    UnitAction action = actionGroup.GetAction(i);

                    // Empty slots hold no action.
                    if (action == null)
                    {
                        continue;
                    }

                    for (int j = 0; j < action.Count; j++)
                    {
                        DataNode node = action.GetNode(j);

                        // Motions of 8 bytes carry neither index (as in ActionWorkshopSF).
                        if (node.SizeInBytes <= 8)
                        {
                            continue;
                        }

                        if (type == PropertyType.AllCollision && node is IUsesAllCollision)
                        {
                            count = Math.Max(count, (int)((IUsesAllCollision)node).AllCollisionIndex + 1);
                        }
                        else if (type == PropertyType.AttackDetails && node is MotionSF)
                        {
                            count = Math.Max(count, (int)((MotionSF)node).AttackIndex + 1);
                        }
                    }
                }
            }

            return count;
        }
    }
}
