/*
 * Saves and restores a RomPointerMap as a list of pointer targets, each followed by the addresses
 * that refer to it. LoadBaseData creates an empty map and hooks gameSpec.InitializePointers to
 * LoadComplete. LoadData replaces the map with one rebuilt through AddReference, and SaveData
 * walks the map's ReverseMap. Clear needs LoadBaseData or LoadData to have run first, since
 * pointerMap starts null.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

using ObreLor.Data;
using ObreLor.GameData;

namespace ObreLor.User {
    public class GuideRomPointer : UserMap {
        private RomPointerMap pointerMap;
        public RomPointerMap PointerMap {
            get {
                return pointerMap;
            }
        }

        public override int GuideIndex {
            get {
                return 17;
            }
        }

        public override string GuideKey {
            get {
                return "GuideRomPointer";
            }
        }

        public override string PathName {
            get {
                return "data";
            }
        }

        public override string Filename {
            get {
                return "pointer.dat";
            }
        }

        public GuideRomPointer(GameSpec spec)
            : base(spec) {

        }

        public override void LoadBaseData() {
            pointerMap = new RomPointerMap(gameSpec);

            // Each call adds another subscription, so calling LoadBaseData twice makes
            // InitializePointers run twice on the next LoadComplete.
            gameSpec.LoadComplete += gameSpec.InitializePointers;
        }

        public override void Clear() {
            pointerMap.Clear();
        }

        /// <summary>
        /// Each entry is read as target, reference count, references. For example the words 0x100,
        /// 2, 0x20, 0x40 give AddReference({0x20, 0x40}, 0x100).
        /// </summary>
        public override void LoadData(BinaryReader r) {
            pointerMap = new RomPointerMap(gameSpec);

            uint ptrCount = r.ReadUInt32();

            for(int i = 0;i < ptrCount; i++) {
                uint ptrTo = r.ReadUInt32();
                uint refCount = r.ReadUInt32();

                List<uint> refers = new List<uint>();
                for(int j = 0;j < refCount; j++) {
                    refers.Add(r.ReadUInt32());
                }

                pointerMap.AddReference(refers.ToArray(), ptrTo);
            }
        }

        public override void SaveData(BinaryWriter w) {
            // Each ReverseMap key is written in the target slot that LoadData passes as ptrTo, and
            // its values fill the reference list.
            uint[] reverseMapID = pointerMap.ReverseMap.Keys.ToArray();

            int dicLength = reverseMapID.Length;
            w.Write((uint)dicLength);

            for(int i = 0;i < reverseMapID.Length; i++) {
                uint[] dataRef = pointerMap.ReverseMap[reverseMapID[i]].ToArray();

                w.Write(reverseMapID[i]);
                w.Write((uint)dataRef.Length);

                for(int j = 0;j < dataRef.Length; j++) {
                    w.Write(dataRef[j]);
                }
            }

        }
    }
}
