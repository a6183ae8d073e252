using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.GameRom;
using ObreLor.GameUnit.JJ;
using ObreLor.Sprites;
using ObreLor.UnitData;

namespace ObreLor.GameData {
    /// <summary>
    /// Unit tables of Jojo's Bizarre Adventure. Unit i uses sprite group i, so its name is that
    /// group's tag and its palettes are found through that group's palette redirect byte.
    /// </summary>
    public class UnitSpecJJBA : UnitSpecJJ {
        /// <summary>
        /// Per unit, the addresses of its action group pointer tables. The 16-bit value 2 bytes
        /// before each table holds its last index.
        /// </summary>
        public List<uint[]> ActionAddresses;

        /// <summary>
        /// Table of one pointer per unit to the throw client action lists.
        /// </summary>
        public uint ThrowClientActionOffsets;

        /// <summary>
        /// Unit name index for each position of the palette unit list.
        /// </summary>
        public int[] PaletteAddressNamesRedirect;

        // Tables of one pointer per unit to its collision groups.
        private uint allCollisionPointers;
        private uint standardCollisionPointers;

        public UnitSpecJJBA(GameSpec spec)
            : base(spec) { }

        public override void Initialize() {
            // One unit for each entry of the base property limits (UnitPropertyMaxJJBA).
            TotalUnitCount = 26;

            UnitNames = RecordTagJJBA.SpriteGroupTag.Take(TotalUnitCount).ToArray();

            PaletteAddressNamesRedirect = new int[] {
                0, 1, 2, 3, 4, 5, 6, 7, 8, 9,
                10, 11, 12, 13, 14, 15, 16, 17, 18, 19,
                20, 21, 22, 23, 24, 25
            };

            // The unit palette table. Each entry is PaletteIndexSize bytes: the palette address
            // (0x400000 above the data offset) at +0 and its byte length at +4. There is no
            // pointer to it, so RomLoadComplete keeps this value.
            UnitPaletteAddressOffset = 0x6FE6E54;
            UnitPalettePointers = null;
            PaletteIndexSize = 8;

            // The colours A, B, C, S and Start.
            UnitPaletteNumGroups = 5;

            properClsnType[PropertyType.AllCollision] = NodeType.AllCollisionJJBA;

            // The game's own tables are not in the source: these placeholders give each unit two
            // action groups in one 0x100-byte block, followed by the pointer tables below.
            ActionAddresses = new List<uint[]>()
            {
                new uint[]{0x06800004,0x06800084},
                new uint[]{0x06800104,0x06800184},
                new uint[]{0x06800204,0x06800284},
                new uint[]{0x06800304,0x06800384},
                new uint[]{0x06800404,0x06800484},
                new uint[]{0x06800504,0x06800584},
                new uint[]{0x06800604,0x06800684},
                new uint[]{0x06800704,0x06800784},
                new uint[]{0x06800804,0x06800884},
                new uint[]{0x06800904,0x06800984},
                new uint[]{0x06800A04,0x06800A84},
                new uint[]{0x06800B04,0x06800B84},
                new uint[]{0x06800C04,0x06800C84},
                new uint[]{0x06800D04,0x06800D84},
                new uint[]{0x06800E04,0x06800E84},
                new uint[]{0x06800F04,0x06800F84},
                new uint[]{0x06801004,0x06801084},
                new uint[]{0x06801104,0x06801184},
                new uint[]{0x06801204,0x06801284},
                new uint[]{0x06801304,0x06801384},
                new uint[]{0x06801404,0x06801484},
                new uint[]{0x06801504,0x06801584},
                new uint[]{0x06801604,0x06801684},
                new uint[]{0x06801704,0x06801784},
                new uint[]{0x06801804,0x06801884},
                new uint[]{0x06801904,0x06801984},
            };

            allCollisionPointers = 0x06801A00;
            standardCollisionPointers = 0x06801A80;
            ThrowClientActionOffsets = 0x06801B00;
        }

        /// <summary>
        /// Reads the unit's pointer, so a moved group is found again on the next load.
        /// </summary>
        public uint GetAllCollisionOffset(int unit) {
            return spec.Data.Get32(allCollisionPointers, unit * 4);
        }

        public uint GetStandardCollisionOffset(int unit) {
            return spec.Data.Get32(standardCollisionPointers, unit * 4);
        }

        /// <summary>
        /// The action scan must run before any UnitJJ is built, because the units take their
        /// pending actions and nested groups from it.
        /// </summary>
        public override void OnLoadAllUnits() {
            // Unit i's palette entry is the one its sprite group's redirect byte selects.
            PaletteAddressRedirect = new int[TotalUnitCount];

            for (int i = 0; i < TotalUnitCount; i++) {
                PaletteAddressRedirect[i] = spec.Data.Get8(spec.ParamSprite.PaletteRedirect, i);
            }

            ActionHelper.Init((GameJJBA)spec);

            for (int i = 0; i < TotalUnitCount; i++) {
                UnitSet.Add(new UnitJJ(spec, i));
            }
        }

        /// <summary>
        /// Each palette type of a unit has its own table entry, following the unit's entry in
        /// UnitPaletteTypeJJ order. An entry's palettes are shared evenly by the colours: with 10
        /// palettes, colour A gets the first 2.
        /// </summary>
        public void LoadUnitPalettes() {
            masterPaletteSet = new List<Dictionary<UnitPaletteTypeJJ, GamePalette[]>>();

            UnitPaletteTypeJJ[] paletteTypes = (UnitPaletteTypeJJ[])Enum.GetValues(typeof(UnitPaletteTypeJJ));

            for (int i = 0; i < TotalUnitCount; i++) {
                Dictionary<UnitPaletteTypeJJ, GamePalette[]> unitPalettes = new Dictionary<UnitPaletteTypeJJ, GamePalette[]>();

                for (int t = 0; t < paletteTypes.Length; t++) {
                    uint entry = UnitPaletteAddressOffset + (PaletteIndexSize * (uint)(PaletteAddressRedirect[i] + t));
                    uint address = spec.Data.Get32(entry, 0) - 0x400000;
                    int colorPaletteCount = (int)(spec.Data.Get32(entry, 4) / 0x80) / UnitPaletteNumGroups;

                    GamePalette[] colors = new GamePalette[UnitPaletteNumGroups];

                    for (int c = 0; c < UnitPaletteNumGroups; c++) {
                        colors[c] = GamePalette.GetRecordable(spec, address + (uint)(c * colorPaletteCount * 0x80), colorPaletteCount);
                    }

                    unitPalettes[paletteTypes[t]] = colors;
                }

                masterPaletteSet.Add(unitPalettes);
            }
        }

        /// <summary>
        /// One description per unit, tagged with its name and holding no groups yet.
        /// </summary>
        public void LoadPaletteDescriptions() {
            paletteDescriptions = new List<PaletteDescription>();

            for (int i = 0; i < PaletteAddressNamesRedirect.Length; i++) {
                paletteDescriptions.Add(new PaletteDescription(UnitNames[PaletteAddressNamesRedirect[i]]));
            }
        }
    }
}
