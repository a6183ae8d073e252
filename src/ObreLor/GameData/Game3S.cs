/*
 * Describes one game for the shared GameSpec machinery: its names, security keys, guide file,
 * checksums and ROM layout of two program ROMs and eight user ROMs. The constructor picks the
 * guide data, sets actionLoadPreDefined to true and takes the stage sprite parameters. Init then
 * fills the sprite and sound parameters, the unit spec and two unused program ranges.
 * LoadStagePaletteMap builds a recordable palette map from the stage sprite's palette pointers and
 * makes the first of its maps the active one.
 */
using System;
using System.Drawing;
using ObreLor.Sprites;
using ObreLor.Sound;
using ObreLor.Controls;
using ObreLor.Project;
using ObreLor.UnitData;
using ObreLor.User;
using ObreLor.GameData.sfiii3;

namespace ObreLor.GameData
{
    // Third Strike
    internal class Game3S : GameSpec
    {
        #region Properties

        #region General
        public static string CoreName { get { return "3rd Strike"; } }
        public static string CoreRomName { get { return "sfiii3"; } }
        public override string Name { get { return CoreName; } }
        public override string RomName { get { return CoreRomName; } }
        public override GameType Type { get { return GameType.Game3S; } }
        public override int GameIndex { get { return 2; } }
        #endregion

        #region Security
        public override uint Key1 { get { return 2773758644; } }
        public override uint Key2 { get { return 202545537; } }
        #endregion

        #region Guide Data
        public override string GuideSource { get { return "sfiii3_guide.dat"; } }
        #endregion

        #region Checksums
        /// <summary>
        /// Each read returns a newly built 16-byte array, as does BaseUserChecksum, so changes a
        /// caller makes to the bytes are not seen by later reads.
        /// </summary>
        public override byte[] BaseProgramChecksum {
            get {
                return new byte[16] {
                    0xF3, 0xB6, 0xD9, 0xCF,
                    0x9C, 0xE2, 0x1A, 0x1D,
                    0x8D, 0x7E, 0x40, 0x86,
                    0xCC, 0x59, 0x5F, 0xE2
                };
            }
        }
        public override byte[] BaseUserChecksum {
            get {
                return new byte[16] {
                    0xC4, 0xBC, 0xE2, 0x73,
                    0xAC, 0x73, 0x16, 0xE6,
                    0xDF, 0x67, 0x46, 0x08,
                    0xCB, 0xD1, 0xB0, 0x95
                };
            }
        }
        #endregion

        #region Graphics
        public override bool UsesIndexedSprites { get { return true; } }
        #endregion

        #endregion


        #region Creator
        public Game3S(ProjectType projectType) : base(projectType) 
        {
            actionLoadPreDefined = true;
            baseGuideData = new BaseGuideData3S();
            // LoadStagePaletteMap reads its palette offset, count and pointers from this object,
            // so it has to be set before that call.
            paramStageSprite = Param3S.GetStageSpriteParam();
        }
        #endregion


        #region Methods

        #region Initialize
        protected override void Init()
        {
            paramSprite = Param3S.GetSpriteParam(this);
            paramSound = Param3S.GetSoundParam();
            // Two separate program ranges are recorded as unused, in ascending address order.
            paramRecord.AddUnusedProgram(0x6616700, 0x6787FFF);
            paramRecord.AddUnusedProgram(0x67D1F6B, 0x67FFFFF);
            unitSpec = new UnitSpec3S(this);
            series = GameSeries.SF3;
        }
        #endregion

        #region Palette
        public override void LoadStagePaletteMap()
        {
            // Wraps the palette data that starts at OffsetPaletteData, together with PaletteCount
            // and the stage's PaletteDataPointers, and passes PaletteMapSF as the map type.
            paramStageSprite.RecordablePaletteMap = new RecordablePaletteMap(this,
                paramStageSprite.OffsetPaletteData, 1,
                paramStageSprite.PaletteCount,
                paramStageSprite.PaletteDataPointers, typeof(PaletteMapSF), true);
            // PaletteMap is taken from the recordable map's first entry rather than built on its
            // own, unlike Game2I, which constructs a PaletteMapSF directly from a list of offsets.
            paramStageSprite.PaletteMap = paramStageSprite.RecordablePaletteMap.PaletteMaps[0];
        }
        #endregion

        #region Action Lengths
        public override BaseActionLengths GetBaseActionLengths()
        {
            // A new instance is returned on every call, as GetUnitPropertyMax also does.
            return new BaseActionLengths3S();
        }
        #endregion

        #region Unit Property Max
        public override UnitPropertyMax GetUnitPropertyMax()
        {
            return new UnitPropertyMax3S();
        }
        #endregion

        #endregion


        #region ROM Methods
        public static bool CheckDirectory(string path, RomType type) {
            // The directory check passes 8 user ROMs, matching RomCountUser, as do the name lists
            // below.
            return CheckDirectory(path, type, CoreRomName, 2, 8, -1);
        }
        public static string[] GetRomNamesCombined() {
            return GetRomNamesCombined(2, 8);
        }
        public static string[] GetRomNamesSeparated() {
            return GetRomNamesSeparated(CoreRomName, 2, 8, -1);
        }
        public override string[] GetRomNamesCombinedM() {
            return GetRomNamesCombined();
        }
        public override string[] GetRomNamesSeparatedM() {
            return GetRomNamesSeparated();
        }
        public override bool CheckDirectoryM(string path, RomType type) {
            return CheckDirectory(path, type);
        }
        protected override string RomDescription { get { return CoreRomName; } }
        public override int RomSizeProgram { get { return 0x1000000; } }
        public override int RomCountProgram { get { return 2; } }
        /// <summary>
        /// 0x4000000 is 64 MiB, compared with 0x3000000 (48 MiB) in Game2I, while the program ROM
        /// size stays at 0x1000000.
        /// </summary>
        public override int RomSizeUser { get { return 0x4000000; } }
        public override int RomCountUser { get { return 8; } }
        #endregion
    }
}
