/*
 * Describes the sfiii game entry for the shared GameSpec machinery: its names, security keys,
 * split user file count, checksums, guide file and ROM layout of one program ROM and five user
 * ROMs. The constructor runs the base constructor and then always throws
 * InvalidOperationException, so no instance can be obtained through it. Init assigns the stage
 * sprite and sound parameters and the unit spec. The static ROM helpers pass the same counts that
 * the instance overrides report.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using ObreLor.Controls;
using ObreLor.Sound;
using ObreLor.UnitData;
using ObreLor.Sprites;
using ObreLor.Project;
using ObreLor.User;
using ObreLor.GameData.Spec.SF;
using ObreLor.GameData.sfiii;
using ObreLor.GameData.sfiii3;


namespace ObreLor.GameData
{
    /// <summary>
    /// Unlike Game2I and Game3S, this class assigns paramStageSprite in Init and not in the
    /// constructor.
    /// </summary>
    internal class GameNG : GameSpec
    {
        #region Properties

        #region General
        public override GameType Type { get { return GameType.GameNG; } }
        public static string CoreName { get { return "New Generation"; } }
        public static string CoreRomName { get { return "sfiii"; } }
        public override string Name { get { return CoreName; } }
        public override string RomName { get { return CoreRomName; } }
        public override int GameIndex { get { return 1; } }
        #endregion

        #region Security
        public override uint Key1 { get { return 3053323582; } }
        public override uint Key2 { get { return 4228092506; } }
        /// <summary>
        /// Matches the 22 passed as the last argument to CheckDirectory and GetRomNamesSeparated
        /// below; GetRomNamesCombined takes no such count.
        /// </summary>
        protected override int NumSplitUserFiles { get { return 22; } }
        #endregion

        #region Checksums
        /// <summary>
        /// The getter builds a new 16-byte array on each read, and BaseUserChecksum does the same.
        /// </summary>
        public override byte[] BaseProgramChecksum {
            get {
                return new byte[16] {
                    0xF3, 0xAD, 0x89, 0xEB,
                    0xBC, 0x0B, 0x15, 0x01,
                    0xBB, 0xD5, 0x48, 0xCE,
                    0xAD, 0x00, 0x17, 0x33
                };
            }
        }
        public override byte[] BaseUserChecksum {
            get {
                return new byte[16] {
                    0xC6, 0x90, 0x61, 0x5D,
                    0x49, 0x25, 0x38, 0x80,
                    0x4C, 0xDE, 0xB0, 0xFD,
                    0x3F, 0x82, 0xF6, 0x1C
                };
            }
        }
        #endregion

        #region Guide Data
        public override string GuideSource { get { return "sfiii_guide.dat"; } }
        #endregion

        #region Graphics
        public override bool UsesIndexedSprites { get { return true; } }
        #endregion

        #endregion


        #region Creator / Destructor
        public GameNG(ProjectType srcProjectType)
            : base(srcProjectType)
        {
            // The exception is raised after base(srcProjectType) has finished, so all of the base
            // constructor's work still runs first.
            throw new InvalidOperationException("Not supported");
        }
        #endregion


        #region Game Methods

        #region Initialize
        protected override void Init()
        {
            paramStageSprite = ParamNG.GetStageSpriteParam();
            paramSound = ParamNG.GetSoundParam();
            unitSpec = new UnitSpecNG(this);
            series = GameSeries.SF3;
        }
        #endregion

        #region Palettes
        public override void LoadStagePaletteMap()
        {
            throw new NotImplementedException();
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
            // A new instance is returned on every call.
            return new UnitPropertyMaxNG();
        }
        #endregion
        #endregion


        #region ROM Methods
        public static bool CheckDirectory(string path, RomType type) {
            // The counts 1 and 5 equal RomCountProgram and RomCountUser.
            return CheckDirectory(path, type, CoreRomName, 1, 5, 22);
        }
        public static string[] GetRomNamesCombined() {
            return GetRomNamesCombined(1, 5);
        }
        public static string[] GetRomNamesSeparated() {
            return GetRomNamesSeparated(CoreRomName, 1, 5, 22);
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
        /// <summary>
        /// 0x800000 is 8 MiB and 0x2800000 below is 40 MiB, both smaller than the sizes in Game2I
        /// and Game3S.
        /// </summary>
        public override int RomSizeProgram { get { return 0x800000; } }
        public override int RomCountProgram { get { return 1; } }
        public override int RomSizeUser { get { return 0x2800000; } }
        public override int RomCountUser { get { return 5; } }
        #endregion
    }
}
