/*
 * Describes one game for the shared GameSpec machinery: its names, security keys, checksums, guide
 * file and ROM layout of two program ROMs and six user ROMs. The constructor picks the guide data
 * and the stage sprite parameters. Init then fills the sprite and sound parameters, the unit spec
 * and one unused program range. LoadStagePaletteMap later turns the stage sprite's palette
 * redirect tables into a palette map. The static ROM helpers carry the counts that the instance M
 * methods pass on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ObreLor.Sprites;
using ObreLor.Sound;
using ObreLor.Controls;
using ObreLor.Project;
using ObreLor.UnitData;
using ObreLor.User;
using ObreLor.GameData.Parameters;
using ObreLor.GameData.sfiii2;

namespace ObreLor.GameData
{
    // Second Impact
    internal class Game2I : GameSpec
    {
        #region Properties

        #region General
        public static string CoreName { get { return "2nd Impact"; } }
        public static string CoreRomName { get { return "sfiii2"; } }
        public override string Name { get { return CoreName; } }
        public override string RomName { get { return CoreRomName; } }
        public override GameType Type { get { return GameType.Game2I; } }
        public override int GameIndex { get { return 1; } }
        #endregion

        #region Security
        public override uint Key1 { get { return 0; } }
        public override uint Key2 { get { return 0; } }
        #endregion


        #region Checksums
        /// <summary>
        /// Each read builds a new 16-byte array, so a caller that changes the returned bytes does
        /// not alter later reads; BaseUserChecksum works the same way.
        /// </summary>
        public override byte[] BaseProgramChecksum {
            get {
                return new byte[16] {
                    0x01, 0x66, 0xA1, 0xF9,
                    0x13, 0x19, 0x7C, 0x2B,
                    0xBA, 0xF1, 0x5A, 0xC1,
                    0x70, 0x07, 0xEE, 0x9D
                };
            }
        }
        public override byte[] BaseUserChecksum {
            get {
                return new byte[16] {
                    0x41, 0x58, 0xEA, 0x70,
                    0x1C, 0xCA, 0xED, 0xB1,
                    0xEB, 0x1B, 0xC8, 0xB7,
                    0x2C, 0xEA, 0xB8, 0x80
                };
            }
        }
        #endregion

        #region Guide Data
        public override string GuideSource { get { return "sfiii2_guide.dat"; } }
        #endregion

        #region Graphics
        public override bool UsesIndexedSprites { get { return true; } }
        #endregion

        #endregion

        #region Creator
        public Game2I(ProjectType srcProjectType)
            : base(srcProjectType)
        {
            // Set to false here, while Game3S sets it to true.
            actionLoadPreDefined = false;
            baseGuideData = new BaseGuideData2I();
            // LoadStagePaletteMap reads and rewrites this object, so it must be assigned before
            // that method runs.
            paramStageSprite = Param2I.GetStageSpriteParam();
        }
        #endregion


        #region Methods

        #region Initialize
        protected override void Init()
        {
            paramSprite = Param2I.GetSpriteParam(this);
            paramSound = Param2I.GetSoundParam();
            // Records one program address range as unused; Game3S records two.
            paramRecord.AddUnusedProgram(0x657FA6C, 0x67FFFDF);
            unitSpec = new UnitSpec2I(this);
            series = GameSeries.SF3;
        }

        private Dictionary<uint, int> GetStageDataLengths()
        {
            return new Dictionary<uint, int>();
        }
        private Dictionary<uint, UInt32[]> GetStageDetailPointers()
        {
            return new Dictionary<uint, UInt32[]>();
        }
        #endregion

        #region Stage Palettes
        /// <summary>
        /// Builds two palette offsets per redirect entry, primary first and then secondary, each
        /// placed 0xC bytes per palette index past OffsetPaletteData. The two dictionaries map a
        /// palette index to its position in the offsets list, which is also its position in the
        /// resulting PaletteMap. For example, with OffsetPaletteData 0x1000 and entry 0 holding
        /// primary 2 and secondary 5, offsets becomes [0x1018, 0x103C], the primary map holds 2
        /// -&gt; 0 and the secondary map holds 5 -&gt; 1.
        /// </summary>
        public override void LoadStagePaletteMap()
        {
            List<uint> offsets = new List<uint>();
            ParamStageSprite ps = paramStageSprite;
            // Both maps are replaced rather than cleared, so a repeated call keeps no entries from
            // an earlier run.
            ps.PaletteRedirectMapPrimary = new Dictionary<int, int>();
            ps.PaletteRedirectMapSecondary = new Dictionary<int, int>();

            for (int i = 0; i < paramStageSprite.RedirectCount; i++) {
                ushort p = (ushort)ps.PaletteRedirectPrimary.GetValue(i);
                ushort s = (ushort)ps.PaletteRedirectSecondary.GetValue(i);
                UInt32 b1 = ps.OffsetPaletteData;
                UInt32 b2 = ps.OffsetPaletteData;

                offsets.Add(ps.OffsetPaletteData + p * 0xCU);
                // If the same primary index appears in two entries, its offset is added twice and
                // the map keeps the later position.
                ps.PaletteRedirectMapPrimary[p] = offsets.Count - 1;
                offsets.Add(ps.OffsetPaletteData + s * 0xCU);
                ps.PaletteRedirectMapSecondary[s] = offsets.Count - 1;
            }

            // The offsets keep the order in which they were added, and the positions stored in the
            // redirect maps depend on that order.
            paramStageSprite.PaletteMap = new PaletteMapSF(this, offsets.ToArray(), true);
        }
        #endregion

        #region Action Lengths
        public override BaseActionLengths GetBaseActionLengths()
        {
            return null;
        }
        #endregion

        #region Unit Property Max
        public override UnitPropertyMax GetUnitPropertyMax()
        {
            return new UnitPropertyMax2I();
        }
        #endregion

        #endregion


        #region ROM Methods
        /// <summary>
        /// The counts 2 and 6 equal RomCountProgram and RomCountUser. The last argument is -1 here,
        /// while GameNG passes its NumSplitUserFiles value of 22.
        /// </summary>
        public static bool CheckDirectory(string path, RomType type) {
            return CheckDirectory(path, type, CoreRomName, 2, 6, -1);
        }
        public static string[] GetRomNamesCombined() {
            return GetRomNamesCombined(2, 6);
        }
        public static string[] GetRomNamesSeparated() {
            return GetRomNamesSeparated(CoreRomName, 2, 6, -1);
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
        public override int RomSizeUser { get { return 0x3000000; } }
        public override int RomCountUser { get { return 6; } }
        #endregion
    }
}
