/*
 * Starts the application: it prepares shared form state, reads the configuration and, when
 * auto-load is on and at least one ROM directory is configured, loads each configured game behind
 * the loading form before raising OnRunComplete. Games load in the fixed order NG, 2I, 3S, JJBA.
 * Each success registers its spec in Globals and makes it the selected game, so the last one that
 * loads ends up selected. AutoLoadRom is shared by all four loaders; a directory that fails its
 * check offers to delete that game's auto-load entries and saves the configuration at once.
 */
using System;
using System.Windows.Forms;
using ObreLor.Forms;
using ObreLor.GameData;

namespace ObreLor {
    internal static class Boot {
        /// <summary>
        /// Set to true by each game that auto-loads successfully and stays true until
        /// ResetAutoLoaded; a failed load never clears it.
        /// </summary>
        private static bool autoLoaded;
        private static GameSpec firstGameSpec;

        public static bool AutoLoaded {
            get {
                return Boot.autoLoaded;
            }
        }
        public static void ResetAutoLoaded() {
            Boot.autoLoaded = false;
        }
        public static event Action OnRunComplete;
        public static void Run() {
            ObreLor.Forms.FormCore.Initialize();
            // Must run before the auto-load test, because Config.AutoLoadRom and the RomPath
            // properties read the values it loads; with no config file both read as false or empty
            // and nothing loads.
            Config.LoadConfig();
            if ( Config.AutoLoadRom && Boot.AutoLoadDirectorySet() ) {
                // StartLoadingForm blocks here until the delegate, run on the loading form's
                // worker thread, has finished, so OnRunComplete fires after all auto-loads. An
                // exception from a loader skips the remaining loads and is shown as a Load Error.
                Core.StartLoadingForm( delegate
                {
                    if ( !string.IsNullOrEmpty( Config.RomPathNG ) ) {
                        Core.UpdateLoadingForm( "Loading Game", "Loading " + GameNG.CoreName );
                        Boot.AutoLoadGameNG();
                    }
                    if ( !string.IsNullOrEmpty( Config.RomPath2I ) ) {
                        Core.UpdateLoadingForm( "Loading Game", "Loading " + Game2I.CoreName );
                        Boot.AutoLoadGame2I();
                    }
                    if ( !string.IsNullOrEmpty( Config.RomPath3S ) ) {
                        Core.UpdateLoadingForm( "Loading Game", "Loading " + Game3S.CoreName );
                        Boot.AutoLoadGame3S();
                    }
                    if ( !string.IsNullOrEmpty( Config.RomPathJJ ) ) {
                        Core.UpdateLoadingForm( "Loading Game", "Loading " + GameJJBA.CoreName );
                        Boot.AutoLoadGameJJ();
                    }

                } );
            }
            // Raised whether or not anything was loaded; the null check avoids invoking an event
            // with no subscribers.
            if ( Boot.OnRunComplete != null ) {
                Boot.OnRunComplete();
            }
        }
        /// <summary>
        /// Returns true after loading ROM data from path and recording the path and ROM type on
        /// spec; a type of NONE is treated as COMBINED for the directory check and for
        /// LoadedRomType. On failure the two callbacks clear this game's config entries only if the
        /// user answers Yes, and the save makes the removal last to the next start.
        /// </summary>
        private static bool AutoLoadRom( GameSpec spec, string path, RomType type, Action removeType,
            Action removePath ) {
            if ( spec.CheckDirectoryM( path, ( type == RomType.NONE ) ? RomType.COMBINED : type ) ) {
                spec.Data.LoadRomData( path, type );
                spec.LoadedRomType = ( ( type == RomType.NONE ) ? RomType.COMBINED : type );
                spec.LoadedPath = path;
                return true;
            }
            // Answering No keeps the configuration, so the same prompt appears on the next start.
            if ( MessageBox.Show( "Could not load " + spec.Name + " roms. Remove auto load configuration for " + spec.Name + "?", "Load Error", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation ) == DialogResult.Yes ) {
                removeType();
                removePath();
                Config.SaveConfig();
            }
            return false;
        }
        private static bool AutoLoadDirectorySet() {
            // True when any one of the four path keys holds text; Config returns an empty string
            // for a missing key.
            return !string.IsNullOrEmpty( Config.RomPathNG ) || !string.IsNullOrEmpty( Config.RomPath2I ) || !string.IsNullOrEmpty( Config.RomPath3S ) || !string.IsNullOrEmpty( Config.RomPathJJ );
        }
        private static void AutoLoadGameNG() {
            // Created fresh each time and handed to Globals only after AutoLoadRom succeeds, so a
            // failed load leaves Globals untouched.
            GameNG gameNG = new GameNG( ObreLor.Project.ProjectType.Game );

            if ( Boot.AutoLoadRom( gameNG, Config.RomPathNG, Config.RomTypeNG,
                delegate
                {
                    // Setting NONE and an empty path makes Config delete both keys rather than
                    // store blank values.
                    Config.RomTypeNG = RomType.NONE;
                }, delegate
                {
                    Config.RomPathNG = string.Empty;
                } ) ) {
                // Registration and selection happen before guide and game data load; in every
                // loader here LoadGuideData runs before Load.
                Globals.SetGameNG( gameNG );
                Globals.SetGameSpec( gameNG );
                Globals.SelectedGameType = GameType.GameNG;
                Globals.SelectedProjectType = ObreLor.Project.ProjectType.Game;
                Boot.autoLoaded = true;

                // Guide initialize
                gameNG.LoadGuideData();
                gameNG.Load();
            }
        }
        private static void AutoLoadGame2I() {
            Game2I game2I = new Game2I( ObreLor.Project.ProjectType.Game );

            if ( Boot.AutoLoadRom( game2I, Config.RomPath2I, Config.RomType2I,
                delegate
                {
                    Config.RomType2I = RomType.NONE;
                }, delegate
                {
                    Config.RomPath2I = string.Empty;
                } ) ) {
                Globals.SetGame2I( game2I );
                Globals.SetGameSpec( game2I );
                Globals.SelectedGameType = GameType.Game2I;
                Globals.SelectedProjectType = ObreLor.Project.ProjectType.Game;
                Boot.firstGameSpec = game2I;
                Boot.autoLoaded = true;

                // Guide initialize
                game2I.LoadGuideData();
                game2I.Load();
            }
        }
        private static void AutoLoadGame3S() {
            Game3S game3S = new Game3S( ObreLor.Project.ProjectType.Game );

            if ( Boot.AutoLoadRom( game3S, Config.RomPath3S, Config.RomType3S,
                delegate
                {
                    Config.RomType3S = RomType.NONE;
                }, delegate
                {
                    Config.RomPath3S = string.Empty;
                } ) ) {
                Globals.SetGame3S( game3S );
                Globals.SetGameSpec( game3S );
                Globals.SelectedGameType = GameType.Game3S;
                Globals.SelectedProjectType = ObreLor.Project.ProjectType.Game;
                Boot.autoLoaded = true;

                // Guide initialize
                game3S.LoadGuideData();
                game3S.Load();
            }
        }
        private static void AutoLoadGameJJ() {
            GameJJBA gameJJBA = new GameJJBA( ObreLor.Project.ProjectType.Game );

            if ( Boot.AutoLoadRom( gameJJBA, Config.RomPathJJ, Config.RomTypeJJ,
                delegate
                {
                    Config.RomTypeJJ = RomType.NONE;
                }, delegate
                {
                    Config.RomPathJJ = string.Empty;
                } ) ) {
                Globals.SetGameJJBA( gameJJBA );
                Globals.SetGameSpec( gameJJBA );
                Globals.SelectedGameType = GameType.GameJJBA;
                Globals.SelectedProjectType = ObreLor.Project.ProjectType.Game;
                Boot.autoLoaded = true;

                // Guide initialize
                gameJJBA.LoadGuideData();
                gameJJBA.Load();
            }
        }


    }
}
