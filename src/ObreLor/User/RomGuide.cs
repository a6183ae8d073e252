using System.Collections.Generic;
using System.IO;

using ObreLor.GameData;
using ObreLor.Records;

namespace ObreLor.User {
    /// <summary>
    /// Holds every guide (UserMap) of a spec: the data beside the ROM that cannot be read back
    /// from it. A project keeps each guide in its own file under data; a base ROM may take its
    /// guides from the game's base guide file, a run of [Int32 GuideIndex][Int32 length][data].
    /// A guide without data builds its base state with LoadBaseData.
    /// </summary>
    public class RomGuide {
        private GameSpec gameSpec;
        private RecordGuide recordMaster;
        private List<UserMap> guides = new List<UserMap>();
        private Dictionary<string, UserMap> guideMap = new Dictionary<string, UserMap>();
        private Dictionary<int, byte[]> baseGuideData = new Dictionary<int, byte[]>();
        private bool loaded = false;

        public bool Loaded {
            get {
                return loaded;
            }
        }

        public RecordGuide RecordMaster {
            get {
                return recordMaster;
            }
        }

        /// <summary>
        /// Guides load in the order added: records first, so a Recordable built by a later guide
        /// finds its record, and the supplements before the program mods that listen to them.
        /// </summary>
        public RomGuide(GameSpec spec) {
            gameSpec = spec;
            recordMaster = new RecordGuide(spec);

            AddGuide(recordMaster);
            AddGuide(new GuideTempData(spec));
            AddGuide(new ActionGuide(spec));
            AddGuide(new PropertyGuide(spec));
            AddGuide(new GuideRecordableSupplement(spec));
            AddGuide(new GuideProgramMod(spec));
            AddGuide(new GuideGroupReferences(spec));
            AddGuide(new GuideUserSpriteGroup(spec));
            AddGuide(new GuideNestedAction(spec));
            AddGuide(new GuideRomPointer(spec));
            AddGuide(new GuideVariable(spec));
        }

        private void AddGuide(UserMap guide) {
            guides.Add(guide);
            guideMap[guide.GuideKey] = guide;
        }

        public UserMap GetGuide(string key) {
            return guideMap[key];
        }

        /// <summary>
        /// Reads the game's base guide file, if there is one, into the base data by guide index.
        /// </summary>
        public void LoadAllGuideData() {
            baseGuideData.Clear();

            string path = gameSpec.BaseResource.GetBasePath(gameSpec.GuideSource, false);

            if (!File.Exists(path))
                return;

            using (BinaryReader r = new BinaryReader(File.OpenRead(path))) {
                while (r.BaseStream.Position < r.BaseStream.Length) {
                    int index = r.ReadInt32();
                    int length = r.ReadInt32();

                    baseGuideData[index] = r.ReadBytes(length);
                }
            }
        }

        /// <summary>
        /// Each guide reads the project's file when there is one, else the base data when asBase,
        /// else builds its base state; never both. An empty file counts as no data.
        /// </summary>
        public void Load(bool asBase) {
            if (asBase)
                LoadAllGuideData();
            else
                baseGuideData.Clear();

            foreach (UserMap guide in guides) {
                byte[] data = null;

                if (gameSpec.ActiveResource != null) {
                    string path = gameSpec.ActiveResource.GetPath(guide.PathName, guide.Filename, false);

                    if (File.Exists(path))
                        data = File.ReadAllBytes(path);
                }

                if ((data == null || data.Length == 0) && baseGuideData.ContainsKey(guide.GuideIndex))
                    data = baseGuideData[guide.GuideIndex];

                if (data != null && data.Length > 0) {
                    using (BinaryReader r = new BinaryReader(new MemoryStream(data))) {
                        guide.LoadData(r);
                    }
                } else {
                    guide.LoadBaseData();
                }
            }

            loaded = true;
        }

        /// <summary>
        /// Writes every guide to its file in the project (ActiveResource).
        /// </summary>
        public void Save() {
            foreach (UserMap guide in guides) {
                using (BinaryWriter w = gameSpec.ActiveResource.GetWriter(guide.PathName, guide.Filename)) {
                    guide.SaveData(w);
                }
            }
        }
    }
}
