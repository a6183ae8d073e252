/*
 * Keeps, for each action address, the action's node count and its list of forced motion node
 * indexes. LoadBaseData fills them from the game's base data, LoadData fills them from the binary
 * file, and SaveData writes them back in the layout LoadData reads. The constructor and both
 * loaders call Clear first, which replaces both dictionaries, so loading never merges with earlier
 * contents. The four property overrides return fixed values to the UserMap base.
 */
using System.Collections.Generic;
using System.IO;

using ObreLor.GameData;
using ObreLor.UnitData;

namespace ObreLor.User {
    /// <summary>
    /// Node counts of actions by address, and the forced motion node indexes of actions. File
    /// layout: a count of (address, length) pairs, then a count of (address, index count,
    /// indexes).
    /// </summary>
    public class ActionGuide : UserMap {
        /// <summary>
        /// Keyed by action address. SetActionLength and both loaders overwrite any earlier length
        /// at that address.
        /// </summary>
        public Dictionary<uint, int> ActionLengths;
        /// <summary>
        /// Each list keeps indexes in the order they were added. An address with no forced motions
        /// has no key here, not an empty list.
        /// </summary>
        public Dictionary<uint, List<int>> ForceMotionIndexes;

        public override int GuideIndex {
            get {
                return 1;
            }
        }

        public override string GuideKey {
            get {
                return "ActionGuide";
            }
        }

        public override string PathName {
            get {
                return "data";
            }
        }

        public override string Filename {
            get {
                return "action.dat";
            }
        }

        public ActionGuide(GameSpec spec)
            : base(spec) {
            Clear();
        }

        public void SetActionLength(uint address, int length) {
            ActionLengths[address] = length;
        }

        public override void Clear() {
            ActionLengths = new Dictionary<uint, int>();
            ForceMotionIndexes = new Dictionary<uint, List<int>>();
        }

        /// <summary>
        /// Takes the game's base action lengths and force motions; games without them start
        /// empty.
        /// </summary>
        public override void LoadBaseData() {
            Clear();

            BaseActionLengths baseLengths = gameSpec.GetBaseActionLengths();

            if (baseLengths != null && baseLengths.ActionLengths != null) {
                foreach (ActionLengthRef lengthRef in baseLengths.ActionLengths) {
                    ActionLengths[lengthRef.ActionAddress] = lengthRef.Length;
                }
            }

            if (gameSpec.BaseGuideData != null && gameSpec.BaseGuideData.ForceMotionIndexes != null) {
                foreach (ActionIndexRef indexRef in gameSpec.BaseGuideData.ForceMotionIndexes) {
                    // Base refs that share an address add to one list in their order. For example,
                    // refs (A, 3) and (A, 5) give A the list [3, 5].
                    if (!ForceMotionIndexes.ContainsKey(indexRef.ActionAddress))
                        ForceMotionIndexes[indexRef.ActionAddress] = new List<int>();

                    ForceMotionIndexes[indexRef.ActionAddress].Add(indexRef.DataIndex);
                }
            }
        }

        public override void LoadData(BinaryReader r) {
            Clear();

            uint lengthCount = r.ReadUInt32();

            // When one address appears twice in the file, the later length wins.
            for (int i = 0; i < lengthCount; i++) {
                uint address = r.ReadUInt32();
                ActionLengths[address] = r.ReadInt32();
            }

            uint motionCount = r.ReadUInt32();

            for (int i = 0; i < motionCount; i++) {
                uint address = r.ReadUInt32();
                uint indexCount = r.ReadUInt32();

                // A repeated address in the file replaces its earlier list instead of adding to
                // it, unlike LoadBaseData.
                ForceMotionIndexes[address] = new List<int>();

                for (int j = 0; j < indexCount; j++) {
                    ForceMotionIndexes[address].Add(r.ReadInt32());
                }
            }
        }

        public override void SaveData(BinaryWriter w) {
            // Each count is written as a uint ahead of its entries, as LoadData expects. Entries
            // follow the dictionaries' enumeration order.
            w.Write((uint)ActionLengths.Count);

            foreach (KeyValuePair<uint, int> length in ActionLengths) {
                w.Write(length.Key);
                w.Write(length.Value);
            }

            w.Write((uint)ForceMotionIndexes.Count);

            foreach (KeyValuePair<uint, List<int>> motion in ForceMotionIndexes) {
                w.Write(motion.Key);
                w.Write((uint)motion.Value.Count);

                // Each index is written as an Int32, matching the ReadInt32 calls in LoadData.
                motion.Value.ForEach(x => w.Write(x));
            }
        }
    }
}
