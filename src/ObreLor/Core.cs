/*
 * Coordinates loading, closing, selecting and saving games and projects. Each load runs on a
 * worker thread that starts once the modal Loading form has a window handle. The UI thread waits
 * in ShowDialog while the worker reports progress through UpdateLoadingForm and closes the form
 * when done; any exception it threw is kept in loadingError and shown after the dialog returns.
 * Loaded specs live in Globals: the ROM and project loaders register and select a spec only after
 * a successful load and then raise OnLoadGame, while CloseGame tears a spec down and picks a new
 * selection.
 */
using System;
using ObreLor.Forms.Processing;
using System.Windows.Forms;
using System.Threading;
using ObreLor.GameData;
using ObreLor.Forms;
using ObreLor.Project;

namespace ObreLor {
    public static class Core {
        public static event Action<GameType> OnLoadGame;
        public static event Action<GameType> OnCloseGame;
        private static Loading loadingForm;
        private static Thread loadingThread;


        public static bool TestingAddSprites = true;


        public static bool IsGameLoaded( GameType type, ProjectType projectType ) {
            // For projects the game type is ignored and only Globals.ProjectSpec matters; for
            // games GameType.None throws, and any other project type counts as not loaded.
            if ( projectType == ProjectType.Project ) {
                return Globals.ProjectSpec != null;
            }
            if ( projectType == ProjectType.Game ) {
                switch ( type ) {
                    case GameType.GameNG:
                        return Globals.GameSpecNG != null;
                    case GameType.Game2I:
                        return Globals.GameSpec2I != null;
                    case GameType.Game3S:
                        return Globals.GameSpec3S != null;
                    case GameType.GameJJBA:
                        return Globals.GameSpecJJBA != null;
                    default:
                        throw new InvalidOperationException( "Invalid GameType" );
                }
            }

            return false;
        }

        public static void AutoSelectGame() {
            // Priority is a loaded project first, then 3S, 2I, NG and JJBA, falling back to None
            // for both selection fields when nothing is loaded.
            if ( Core.IsGameLoaded( GameType.None, ProjectType.Project ) ) {
                Globals.SelectedGameType = Globals.ProjectSpec.Type;
                Globals.SelectedProjectType = ObreLor.Project.ProjectType.Project;
            }
            else if ( Core.IsGameLoaded( GameType.Game3S, ProjectType.Game ) ) {
                Globals.SelectedGameType = GameType.Game3S;
                Globals.SelectedProjectType = ObreLor.Project.ProjectType.Game;
            }
            else if ( Core.IsGameLoaded( GameType.Game2I, ProjectType.Game ) ) {
                Globals.SelectedGameType = GameType.Game2I;
                Globals.SelectedProjectType = ObreLor.Project.ProjectType.Game;
            }
            else if ( Core.IsGameLoaded( GameType.GameNG, ProjectType.Game ) ) {
                Globals.SelectedGameType = GameType.GameNG;
                Globals.SelectedProjectType = ObreLor.Project.ProjectType.Game;
            }
            else if ( Core.IsGameLoaded( GameType.GameJJBA, ProjectType.Game ) ) {
                Globals.SelectedGameType = GameType.GameJJBA;
                Globals.SelectedProjectType = ObreLor.Project.ProjectType.Game;
            }
            else {
                Globals.SelectedGameType = GameType.None;
                Globals.SelectedProjectType = ObreLor.Project.ProjectType.None;
            }
        }

        public static void CloseGame( GameType type, ProjectType projectType ) {
            // Throws before any teardown when the spec is absent, so closing the same game twice
            // fails without side effects.
            GameSpec spec = Globals.GetGameSpec( type, projectType );
            if ( spec == null ) {
                throw new InvalidOperationException( "Game is not loaded" );
            }
            // Game windows close before the spec is closed, so they do not outlive the data they
            // show.
            FormCore.CloseGameForms( type, projectType );
            // A clipboard item holding nodes from this spec is dropped, so a later paste cannot
            // hand out nodes of a closed game.
            if ( Clipboard.GetItem() is ClipItemDataNode clip && clip.IsFrom( spec ) ) {
                Clipboard.SetItem( null );
            }
            spec.Close();
            Globals.ClearGameSpec( type, projectType );

            // Only closing the selected game type triggers reselection; closing another game
            // leaves the selection as it is.
            if ( type == Globals.SelectedGameType ) {
                Core.AutoSelectGame();
            }

            // Raised last, after Globals no longer holds the spec.
            Core.OnCloseGame( type );
        }

        public static void LoadRom( GameSpec spec, RomType type, string path ) {
            // The path and ROM type are recorded only after LoadRomData returns, so a throwing
            // load leaves the spec's previous values in place.
            spec.Data.LoadRomData( path, type );
            spec.LoadedPath = path;
            spec.LoadedRomType = type;
        }

        // No more params. Instead use a lambda that calls your stuff.
        public static void StartLoadingForm( Action a ) {
            // A non-null loadingForm means a load is in progress; the worker resets it to null
            // after closing the form.
            if ( loadingForm != null ) {
                throw new InvalidOperationException( "Loading Form already up" );
            }
            // Created here but not started; OnFormHandleCreated starts it once the form has a
            // handle, so UpdateLoadingForm can BeginInvoke on the form from the start.
            loadingThread = new Thread( () => {
                try {
                    a();
                }
                catch ( Exception e ) {
                    loadingError = e;
                }
                loadingForm.ForceClose();
                loadingForm = null;
            } );
            // Cleared before the dialog so an error from an earlier load is not shown again.
            loadingError = null;
            loadingForm = new Loading();
            loadingForm.HandleCreated += new EventHandler( OnFormHandleCreated );
            loadingForm.ShowDialog();
            // This overload never checks the dialog result or raises OnLoadGame; the action itself
            // has to register what it loads, as Boot's auto-load does.
            ShowLoadingError();
        }

        /// <summary>
        /// The error that ended the last loading worker, reported once the loading form has closed.
        /// </summary>
        private static Exception loadingError = null;

        private static bool ShowLoadingError() {
            if ( loadingError != null ) {
                MessageBox.Show( loadingError.Message, "Load Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            // Returns true when there was an error, letting ExecuteLoadForm skip registration.
            return loadingError != null;
        }

        /// <summary>
        /// The spec the current loader registers on success; set before the worker starts for ROM
        /// loads and by the worker for projects.
        /// </summary>
        private static GameSpec loadingGameSpec = null;

        public static void StartLoadProject(string path) {
            if ( loadingForm != null ) {
                throw new InvalidOperationException( "Loading Form already up" );
            }

            // Reset so that a failed project load cannot register a spec left from an earlier
            // load.
            loadingGameSpec = null;

            loadingThread = new Thread( () => {
                try {
                    UpdateLoadingForm("Loading Project", "Loading Project");
                    // If this throws, loadingGameSpec stays null and the error is reported by
                    // ExecuteLoadForm instead of registered.
                    loadingGameSpec = ProjectHandler.LoadProject(path);
                }
                catch ( Exception e ) {
                    loadingError = e;
                }
                loadingForm.ForceClose();
                loadingForm = null;
            } );
            ExecuteLoadForm();
        }

        public static void StartLoadingForm(GameSpec spec,
                                            RomType type,
                                            string path ) {
            loadingGameSpec = spec;
            if ( loadingForm != null ) {
                throw new InvalidOperationException( "Loading Form already up" );
            }

            loadingThread = new Thread( () => {
                try {
                    UpdateLoadingForm( "Loading Game", "Loading " + spec.Name );
                    // Order: ROM data, then guide data, then game data; the spec is not yet in
                    // Globals while these run.
                    LoadRom( spec, type, path );

                    spec.LoadGuideData();
                    spec.Load();
                }
                catch ( Exception e ) {
                    loadingError = e;
                }
                loadingForm.ForceClose();
                loadingForm = null;
            } );
            ExecuteLoadForm();
        }

        private static void ExecuteLoadForm() {
            loadingError = null;
            loadingForm = new Loading();
            // Attached before ShowDialog creates the handle; otherwise the worker would never
            // start.
            loadingForm.HandleCreated += new EventHandler( OnFormHandleCreated );
            // The spec is registered and selected only on OK, just before OnLoadGame, so handlers
            // see it as current. A load that threw is reported instead.
            if ( loadingForm.ShowDialog() == DialogResult.OK && !ShowLoadingError() ) {

                // Game set now happens just in time for OnLoadGame event.
                Globals.SetGameSpec( loadingGameSpec );
                Globals.SelectedGameType = loadingGameSpec.Type;
                Globals.SelectedProjectType = loadingGameSpec.ProjectType;
                OnLoadGame( loadingGameSpec.Type );
            }
        }

        public static void SaveRom( GameType type, ProjectType projectType, bool encrypt ) {
            // For ProjectType.Game the spec is written back to the path and ROM type it was loaded
            // from, with the flag passed on unchanged; projects are saved through ProjectHandler,
            // and other project types throw.
            GameSpec spec = Globals.GetGameSpec( type, projectType );
            switch ( projectType ) {
                case ProjectType.Game:
                    Core.SaveRom( spec.Type, projectType, spec.LoadedRomType, spec.LoadedPath, encrypt );
                    break;
                case ProjectType.Project:
                    ProjectHandler.SaveProject( spec );
                    break;
                default:
                    throw new InvalidOperationException( "Invalid Project Type" );
            }
        }

        public static void SaveRom( GameType gameType, ProjectType projectType, RomType romType, string path, bool decrypted ) {
            Globals.GetGameSpec( gameType, projectType ).Save( path, romType, decrypted );
        }



        private static void OnFormHandleCreated( object o, EventArgs e ) {
            // Runs on the UI thread once the form's handle exists, the earliest point the worker
            // may post updates to it.
            loadingThread.Start();
        }

        public static void UpdateLoadingForm( string title, string message ) {
            // BeginInvoke queues the update on the form's UI thread and returns at once, so a
            // worker thread can call this; it needs loadingForm to be set, which holds only while
            // a load is in progress.
            loadingForm.BeginInvoke( new Action( () => {
                loadingForm.SetTitle( title );
                loadingForm.SetText( message );
                loadingForm.Begin();
            } ) );
        }

        public static void CallOnGameLoad( GameType type ) {
            // Lets code outside Core raise OnLoadGame for a game it registered itself.
            Core.OnLoadGame( type );
        }
    }
}
