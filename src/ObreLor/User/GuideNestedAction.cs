/*
 * Persists, for each unit index, a list of uint values from the game spec's units into a binary
 * file and reads it back. SaveData builds the map from gameSpec.UnitSet only when the first unit
 * is a UnitJJ, writes it, then drops it. LoadData reads the same layout and subscribes Reset to
 * gameSpec.LoadComplete, so the loaded map lives only until loading finishes.
 * PopulateNestedActionMap requires the map to be null, so a save is only valid once Reset has run
 * after a load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using ObreLor.GameData;
using ObreLor.UnitData;

namespace ObreLor.User {
    public class GuideNestedAction : UserMap {
        /// <summary>
        /// Keyed by unit Index. Non-null only between LoadData and LoadComplete, and briefly inside
        /// SaveData.
        /// </summary>
        public Dictionary<int, List<uint>> NestedActionMap;

        public override int GuideIndex {
            get {
                return 16;
            }
        }

        public override string GuideKey {
            get {
                return "GuideNestedAction";
            }
        }

        public override string PathName {
            get {
                return "data";
            }
        }

        public override string Filename {
            get {
                return "nestedAction.dat";
            }
        }

        public GuideNestedAction(GameSpec spec)
            : base(spec) {

        }

        public override void Clear() {
            // メモリ節約のため Clear しない.
        }

        public override void LoadBaseData() {
        }

        /// <summary>
        /// Every unit is cast to UnitJJ, so any other unit type throws InvalidCastException. Two
        /// units with the same Index leave only the later unit's list.
        /// </summary>
        private void PopulateNestedActionMap() {
            if(NestedActionMap != null) {
                throw new InvalidOperationException("NestedActionMap must be null here");
            }

            NestedActionMap = new Dictionary<int, List<uint>>();

            UnitJJ nowUnit = null;
            for(int j = 0;j < gameSpec.UnitSet.Count; j++) {
                nowUnit = (UnitJJ)gameSpec.UnitSet[j];

                NestedActionMap[nowUnit.Index] = new List<uint>();

                uint[] temp = nowUnit.NestedActionPtrs;
                for(int i = 0;i < temp.Length; i++) {
                    NestedActionMap[nowUnit.Index].Add(temp[i]);
                }

            }
        }

        /// <summary>
        /// Removes itself from LoadComplete, so each subscription made by LoadData fires once.
        /// </summary>
        public void Reset() {
            NestedActionMap = null;

            gameSpec.LoadComplete -= Reset;
        }

        /// <summary>
        /// Layout is a unit count, then for each unit its index, a value count and that many
        /// values. Indices are cast to int, and a repeated index replaces the earlier list.
        /// </summary>
        public override void LoadData(BinaryReader r) {
            NestedActionMap = new Dictionary<int, List<uint>>();

            uint unitCount = r.ReadUInt32();
            for(long i = 0;i < unitCount; i++) {
                uint index = r.ReadUInt32();
                uint count = r.ReadUInt32();
                NestedActionMap[(int)index] = new List<uint>();

                for(long j = 0;j < count; j++) {
                    NestedActionMap[(int)index].Add(r.ReadUInt32());
                }
            }

            gameSpec.LoadComplete += Reset;
        }

        public override void SaveData(BinaryWriter w) {

            // Only the first unit's type is checked; otherwise nothing at all is written.
            if(!(gameSpec.UnitSet[0] is UnitJJ)) {
                return;
            }

            PopulateNestedActionMap();

            // The keys are copied once so the written count and the loop see the same set in the
            // same order.
            List<int> indexer = NestedActionMap.Keys.ToList();
            w.Write((uint)indexer.Count);

            for(int i = 0;i < indexer.Count; i++) {
                w.Write((uint)indexer[i]);
                w.Write((uint)NestedActionMap[indexer[i]].Count);

                for(int j = 0;j < NestedActionMap[indexer[i]].Count; j++) {
                    w.Write(NestedActionMap[indexer[i]][j]);
                }
            }

            // メモリ節約のため解放しておく.
            NestedActionMap = null;
        }
    }
}
