/*
 * Keeps each unit's property values in gameSpec.PropertyMaxMasterList instead of its own fields,
 * so Clear, the loaders and the static GetValue and SetValue all work on the spec's dictionary.
 * LoadBaseData copies the game's UnitPropertyMax, LoadData rebuilds the dictionary from the binary
 * file through SetValue, and SaveData writes it back in the same layout. Clear puts a new empty
 * dictionary on the spec, and both loaders start with it.
 */
using System.Collections.Generic;
using System.IO;

using ObreLor.GameData;
using ObreLor.UnitData;

namespace ObreLor.User {
    /// <summary>
    /// The property counts of each unit (spec.PropertyMaxMasterList), starting from the game's
    /// UnitPropertyMax. File layout: a unit count, then per unit its index and a count of
    /// (property type, value) pairs.
    /// </summary>
    public class PropertyGuide : UserMap {
        public override int GuideIndex {
            get {
                return 2;
            }
        }

        public override string GuideKey {
            get {
                return "PropertyGuide";
            }
        }

        public override string PathName {
            get {
                return "data";
            }
        }

        public override string Filename {
            get {
                return "property.dat";
            }
        }

        public PropertyGuide(GameSpec spec)
            : base(spec) {

        }

        /// <summary>
        /// 0 when the unit has no value for the type.
        /// </summary>
        public static int GetValue(GameSpec spec, int unit, PropertyType type) {
            // Returns 0 both for an unknown unit and for a type the unit lacks, so a stored 0
            // looks the same as an absent value.
            if (spec.PropertyMaxMasterList.ContainsKey(unit) && spec.PropertyMaxMasterList[unit].ContainsKey(type))
                return spec.PropertyMaxMasterList[unit][type];

            return 0;
        }

        public static void SetValue(GameSpec spec, int unit, PropertyType type, int value) {
            // Creates the unit's inner dictionary on first use. After that, writing the same type
            // again overwrites its value.
            if (!spec.PropertyMaxMasterList.ContainsKey(unit))
                spec.PropertyMaxMasterList[unit] = new Dictionary<PropertyType, int>();

            spec.PropertyMaxMasterList[unit][type] = value;
        }

        public override void Clear() {
            gameSpec.PropertyMaxMasterList = new Dictionary<int, Dictionary<PropertyType, int>>();
        }

        /// <summary>
        /// Entry i of the game's MaxValues belongs to unit i.
        /// </summary>
        public override void LoadBaseData() {
            Clear();

            UnitPropertyMax propertyMax = gameSpec.GetUnitPropertyMax();

            // Clear has already run, so a game without UnitPropertyMax data ends up with an empty
            // list.
            if (propertyMax == null || propertyMax.MaxValues == null)
                return;

            for (int i = 0; i < propertyMax.MaxValues.Count; i++) {
                // The copy constructor gives each unit its own dictionary, so later SetValue calls
                // leave propertyMax.MaxValues[i] unchanged.
                gameSpec.PropertyMaxMasterList[i] = new Dictionary<PropertyType, int>(propertyMax.MaxValues[i]);
            }
        }

        public override void LoadData(BinaryReader r) {
            Clear();

            uint unitCount = r.ReadUInt32();

            for (int i = 0; i < unitCount; i++) {
                int unit = r.ReadInt32();
                uint valueCount = r.ReadUInt32();

                for (int j = 0; j < valueCount; j++) {
                    // The stored int is cast to PropertyType unchecked. A type that repeats within
                    // a unit keeps its last value.
                    PropertyType type = (PropertyType)r.ReadInt32();
                    SetValue(gameSpec, unit, type, r.ReadInt32());
                }
            }
        }

        public override void SaveData(BinaryWriter w) {
            // A unit whose inner dictionary is empty is still written, with a value count of 0.
            w.Write((uint)gameSpec.PropertyMaxMasterList.Count);

            foreach (KeyValuePair<int, Dictionary<PropertyType, int>> unit in gameSpec.PropertyMaxMasterList) {
                w.Write(unit.Key);
                w.Write((uint)unit.Value.Count);

                foreach (KeyValuePair<PropertyType, int> value in unit.Value) {
                    w.Write((int)value.Key);
                    w.Write(value.Value);
                }
            }
        }
    }
}
