using System.Windows.Forms;
using ObreLor.Forms;
using ObreLor.GameData;
using LorleRel.GameData;

namespace ObreLor.Base
{
    /// <summary>
    /// Main Initialization class
    /// </summary>
    internal static class Boot
    {
        /// <summary>
        /// Indicates if a "Game" was autoloaded
        /// </summary>
        private static bool autoLoaded;

        /// <summary>
        /// References the first gamespec instance.  DEPRECATED
        /// </summary>
        private static GameSpec firstGameSpec;

        /// <summary>
        /// Indicates if a game was autoloaded
        /// </summary>
        public static bool AutoLoaded
        {
            get
            {
                return autoLoaded;
            }
        }

        /// <summary>
        /// Reset the auto loaded flag
        /// </summary>
        public static void ResetAutoLoaded()
        {
            autoLoaded = false;
        }

        /// <summary>
        /// OnRunComplete event.  Calls when loading is finished
        /// </summary>
        public static event System.Action OnRunComplete;

        /// <summary>
        /// Run the application
        /// </summary>
        public static void Run()
        {
            // Init
            FormCore.Initialize();
            // Config must be loaded before AutoLoadRom and the rom path properties are read, or
            // they all report empty or false.
            Config.LoadConfig();

            if (Config.AutoLoadRom)
            {
                // The loading form starts only when at least one rom path is non-empty; with auto
                // load on but no paths, nothing is shown.
                if (AutoLoadDirectorySet())
                {
                    // NOTE:  LOADING FORM IS STILL RUN, EVEN WITHOUT A ROM!

                    Core.StartLoadingForm(new System.Action(() =>
                    {
                        // Games load in a fixed order: NG, 2I, 3S, JJ. Each success overwrites the
                        // shared game spec and selected game type, so the last loaded game ends up
                        // selected.
                        if (Config.RomPathNG != "")
                        {
                            Core.UpdateLoadingForm("Loading Game", "Loading " + GameNG.CoreName);
                            AutoLoadGameNG();
                        }

                        if (Config.RomPath2I != "")
                        {
                            Core.UpdateLoadingForm("Loading Game", "Loading " + Game2I.CoreName);
                            AutoLoadGame2I();
                        }

                        if (Config.RomPath3S != "")
                        {
                            Core.UpdateLoadingForm("Loading Game", "Loading " + Game3S.CoreName);
                            AutoLoadGame3S();
                        }

                        if (Config.RomPathJJ != "")
                        {
                            Core.UpdateLoadingForm("Loading Game", "Loading " + GameJJBA.CoreName);
                            AutoLoadGameJJ();
                        }
                    }));
                }
            }

            // Raised after the loading form call returns, whether or not any rom was auto loaded.
            if (OnRunComplete != null)
            {
                OnRunComplete();
            }
            
        }

        /// <summary>
        /// Load a rom given the specified parameters
        /// </summary>
        /// <param name="spec">GameSpec to use</param>
        /// <param name="path">Path to load</param>
        /// <param name="type">Rom Type</param>
        /// <param name="removeType">Action to remove the rom type configuration value</param>
        /// <param name="removePath">Action to remove the rom path configuration value</param>
        /// <returns>True on success</returns>
        private static bool AutoLoadRom(GameSpec spec, string path, RomType type, System.Action removeType, System.Action removePath)
        {
            // A stored type of NONE is treated as COMBINED for the directory check and for
            // LoadedRomType. LoadRomData, however, still receives the raw type, which may be NONE.
            if (spec.CheckDirectoryM(path, type == RomType.NONE ? RomType.COMBINED : type))
            {
                spec.Data.LoadRomData(path, type);
                spec.LoadedRomType = type == RomType.NONE ? RomType.COMBINED : type;
                spec.LoadedPath = path;

                return true;
            }
            else
            {
                // The message box appears once per failing game. Answering Yes clears both keys
                // and rewrites the config file immediately, so that game is not retried on the
                // next start.
                if (MessageBox.Show("Could not load " + spec.Name + " roms. Remove auto load configuration for " + spec.Name + "?", "Load Error", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    removeType();
                    removePath();
                    Config.SaveConfig();
                }

                // Do nothing
                return false;
            }
        }

        /// <summary>
        /// Check that at least one game is configured to auto load
        /// </summary>
        /// <returns>True if successful</returns>
        private static bool AutoLoadDirectorySet()
        {
            // An empty string means not configured, because GetPath returns "" for missing keys.
            return Config.RomPathNG != "" || Config.RomPath2I != "" || Config.RomPath3S != "" || Config.RomPathJJ != "";
        }

        /// <summary>
        /// Autoload Newgen Rom
        /// </summary>
        private static void AutoLoadGameNG()
        {
            GameNG gng = new GameNG(ProjectType.Game);
            // The remove actions assign NONE and "", which the property setters turn into key
            // deletions.
            if (AutoLoadRom(gng, Config.RomPathNG, Config.RomTypeNG, new System.Action(() => Config.RomTypeNG = RomType.NONE), new System.Action(() => Config.RomPathNG = "")))
            {
                // Successfully Loaded, set global values
                Globals.SetGameNG(gng);
                Globals.SetGameSpec(gng);
                Globals.SelectedGameType = GameType.GameNG;
                Globals.SelectedProjectType = ProjectType.Game;
                
                // Required to notify "LoadCore" that we autoloaded
                autoLoaded = true;

                // Call Unit Data and Guide data loaders
                gng.LoadGuideData();
                gng.Load();
            }
        }

        /// <summary>
        /// Autoload Neo-Zero Rom
        /// </summary>
        private static void AutoLoadGame2I()
        {
            Game2I gi = new Game2I(ProjectType.Game);
            if (AutoLoadRom(gi, Config.RomPath2I, Config.RomType2I, new System.Action(() => Config.RomType2I = RomType.NONE), new System.Action(() => Config.RomPath2I = "")))
            {
                // Successfully Loaded, set global values
                Globals.SetGame2I(gi);
                Globals.SetGameSpec(gi);
                Globals.SelectedGameType = GameType.Game2I;
                Globals.SelectedProjectType = ProjectType.Game;
                // Only the 2I loader records firstGameSpec.
                firstGameSpec = gi;

                // Required to notify "LoadCore" that we autoloaded
                autoLoaded = true;

                // Call Unit Data and Guide data loaders
                gi.LoadGuideData();
                gi.Load();
            }
        }

        /// <summary>
        /// Autoload Forever Rom
        /// </summary>
        private static void AutoLoadGame3S()
        {
            Game3S g = new Game3S(ProjectType.Game);
            if (AutoLoadRom(g, Config.RomPath3S, Config.RomType3S, new System.Action(() => Config.RomType3S = RomType.NONE), new System.Action(() => Config.RomPath3S = "")))
            {
                // Successfully Loaded, set global values
                Globals.SetGame3S(g);
                Globals.SetGameSpec(g);
                Globals.SelectedGameType = GameType.Game3S;
                Globals.SelectedProjectType = ProjectType.Game;

                // Required to notify "LoadCore" that we autoloaded
                autoLoaded = true;

                // Call Unit Data and Guide data loaders
                g.LoadGuideData();
                g.Load();
            }
        }

        /// <summary>
        /// Autoload JJBA Rom
        /// </summary>
        private static void AutoLoadGameJJ()
        {
            GameJJBA g = new GameJJBA(ProjectType.Game);
            if (AutoLoadRom(g, Config.RomPathJJ, Config.RomTypeJJ, new System.Action(() => Config.RomTypeJJ = RomType.NONE), new System.Action(() => Config.RomPathJJ = "")))
            {
                // Successfully Loaded, set global values
                Globals.SetGameJJBA(g);
                Globals.SetGameSpec(g);
                Globals.SelectedGameType = GameType.GameJJBA;
                Globals.SelectedProjectType = ProjectType.Game;

                // Required to notify "LoadCore" that we autoloaded
                autoLoaded = true;

                // Call Unit Data and Guide data loaders
                g.LoadGuideData();
                g.Load();
            }
        }
    }
}
