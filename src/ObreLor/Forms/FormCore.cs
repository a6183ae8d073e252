/*
 * Keeps one instance of each tool window per game, project type and window kind, builds them on
 * demand, and hosts them one at a time inside the main window. Initialize must run first: it takes
 * the main window from Globals, fills the icon table, hooks game load and close events to the main
 * window and fills the per-game toolbar option sets. LoadGameForm looks up or creates a cached
 * window through GetNewForm, whose FormClosed handler disposes the window and drops it from the
 * cache so the next request builds a fresh one. LoadShowGameForm also hides the previously shown
 * window, embeds the new one in the main window and records it in activeForm.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Newtonsoft.Json;
using ObreLor.GameData;
using ObreLor.Forms.Base;
using ObreLor.Forms.Actions;
using ObreLor.Forms.Misc;
using ObreLor.Forms.Sprites;
using ObreLor.Forms.Palettes;
using ObreLor.Forms.Code;
using ObreLor.Data;
using ObreLor.Project;

namespace ObreLor.Forms
{
    public static class FormCore
    {
        #region Global Variables
        private static Dictionary<GameType, ExternalSpriteViewer> spriteViewers =
            new Dictionary<GameType, ExternalSpriteViewer>();
        /// <summary>
        /// Cache keyed by game, then project type, then window kind; levels are created lazily by
        /// LoadGameForm and a window's entry is removed when it closes.
        /// </summary>
        private static Dictionary<GameType, Dictionary<ProjectType, Dictionary<GameFormType, Form>>> gameForms =
            new Dictionary<GameType, Dictionary<ProjectType, Dictionary<GameFormType,Form>>>();
        public static Main MainForm;
        /// <summary>
        /// Stays null until Initialize runs, so icon lookups need Initialize first.
        /// </summary>
        private static Dictionary<GameType, Bitmap> GameIcons;
        private static Dictionary<GameType, HashSet<QuickToolbarOption>> toolbarOptions = new Dictionary<GameType, HashSet<QuickToolbarOption>>();

        /// <summary>
        /// Key of the window currently shown inside the main window; null until the first
        /// LoadShowGameForm, and not cleared by the close handler, so its entry may no longer be
        /// cached.
        /// </summary>
        private static Tuple<GameType, ProjectType, GameFormType> activeForm = null;
        #endregion
        
        /// <summary>
        /// Initialize MainForm, the game icons, the game load/close handlers
        /// and the quick toolbar options.
        /// </summary>
        public static void Initialize() {
            MainForm = Globals.MainForm;

            GameIcons = new Dictionary<GameType, Bitmap>();
            GameIcons[GameType.GameNG] = Properties.Resources.I;
            GameIcons[GameType.Game2I] = Properties.Resources.II;
            GameIcons[GameType.Game3S] = Properties.Resources.III;
            GameIcons[GameType.GameJJBA] = Properties.Resources.j;
            GameIcons[GameType.None] = Properties.Resources.Project;

            // The main window's load and close handlers are attached to the core game events here,
            // so it reacts when a game is loaded or closed.
            Core.OnCloseGame += MainForm.RomClose;
            Core.OnLoadGame += MainForm.RomLoad;

            SetupQuickToolbarOptions();
        }

        /// <summary>
        /// Window kinds SpriteInjector, ScoreScreen and BGSurface never build a window, and action
        /// or palette windows only exist for the SF3 and JOJO series; all those cases leave newForm
        /// null and throw at the check below, while undefined kinds throw in the default branch.
        /// </summary>
        private static Form GetNewForm(GameSpec spec, ProjectType projectType, GameFormType gameFormType) {
            Form newForm = null;

            switch(gameFormType) {
                case GameFormType.SpriteViewer: {
                        newForm = new ExternalSpriteViewer(spec);
                        break;
                    }
                case GameFormType.ModifyAction: {
                        switch(spec.Series) {
                            case GameSeries.SF3: {
                                    newForm = new ActionWorkshopSF(spec);
                                    break;
                                }
                            case GameSeries.JOJO: {
                                    newForm = new ActionWorkshopJJ(spec);
                                    break;
                                }
                        }
                        break;
                    }
                case GameFormType.ViewSprites: {
                        newForm = new FormSpriteViewer(spec);
                        break;
                    }
                case GameFormType.SpriteInjector: {
                        break;
                    }
                case GameFormType.Debugging: {
                        newForm = new FormDebugging(spec);
                        break;
                    }
                case GameFormType.ModifyCharacterPalette: {
                        switch(spec.Series) {
                            case GameSeries.SF3: {
                                    newForm = new FormModifyCharacterPalette(spec);
                                    break;
                                }
                            case GameSeries.JOJO: {
                                    newForm = new ObreLor.Forms.Palettes.Jojo.UnitPaletteWorkshop(spec);
                                    break;
                                }
                        }
                        break;
                    }
                case GameFormType.GameModification: {
                        newForm = new FormGameModification(spec);
                        break;
                    }
                case GameFormType.ManageCode: {
                        newForm = new ManageCode(spec);
                        break;
                    }
                case GameFormType.ScoreScreen: {
                        break;
                    }
                case GameFormType.BGSurface: {
                        break;
                    }
                default: {
                        throw new ArgumentException("GameFormType not defined");
                    }
            }

            if(newForm == null) {
                throw new ArgumentException("Invalid GameForm Type");
            }

            // Closing disposes the window and removes its cache entry, using the game type and
            // project type captured here, so the next load creates a new instance.
            newForm.FormClosed += (x, y) => {
                gameForms[spec.Type][projectType][gameFormType].Dispose();
                gameForms[spec.Type][projectType].Remove(gameFormType);
            };

            return newForm;
        }

        public static Bitmap GetProperGameIcon(GameSpec spec) {
            // A default project type means no specific game project, so the generic project icon
            // is chosen.
            return GameIcons[spec.ProjectType == default(ProjectType) ? GameType.None : spec.Type];
        }

        /// <summary>
        /// Returns the icon to use for the given game and project type.
        /// </summary>
        public static Bitmap GetProperGameIcon(GameType gameType, ProjectType projectType) {
            return GameIcons[projectType == default(ProjectType) ? GameType.None : gameType];
        }

        /// <summary>
        /// Loads a game form given a gameType and a gameFormType.
        /// </summary>
        public static Form LoadGameForm(GameType gameType, ProjectType projectType, GameFormType gameFormType) {

            // None is rejected before any cache level is created for it.
            if(gameType == GameType.None) {
                throw new ArgumentException("Invalid Game Type");
            }

            if(!gameForms.ContainsKey(gameType)) {
                gameForms.Add(gameType, new Dictionary<ProjectType, Dictionary<GameFormType, Form>>());
            }

            if(!gameForms[gameType].ContainsKey(projectType)) {
                gameForms[gameType].Add(projectType, new Dictionary<GameFormType, Form>());
            }

            // A form disposed without being closed (the viewer docked in a closed workshop) is
            // built anew too.
            if(!gameForms[gameType][projectType].ContainsKey(gameFormType) || gameForms[gameType][projectType][gameFormType].IsDisposed) {
                // The spec is fetched from Globals for this game and project type and handed to
                // the new window's constructor.
                gameForms[gameType][projectType][gameFormType] = GetNewForm(Globals.GetGameSpec(gameType, projectType), projectType, gameFormType);
            }

            Form targetForm = gameForms[gameType][projectType][gameFormType];

            //Set now so it does not need to be set later
            targetForm.Icon = System.Drawing.Icon.FromHandle(GetProperGameIcon(gameType, projectType).GetHicon());

            return targetForm;

        }

        /// <summary>
        /// Loads a game form given a gameType and a gameFormType.
        /// If the form is not active within the main form, then
        /// it loads it as well.
        /// </summary>
        public static Form LoadShowGameForm(GameType gameType, ProjectType projectType, GameFormType gameFormType) {

            //If an active form is established first
            if(activeForm != null) {
                GameType activeFormGameType = activeForm.Item1;
                ProjectType activeFormProjectType = activeForm.Item2;
                GameFormType activeFormGameFormType = activeForm.Item3;

                // The active window is looked up again because closing it removes it from the
                // cache; if gone, there is nothing to hide.
                if(gameForms.ContainsKey(activeFormGameType)
                    && gameForms[activeFormGameType].ContainsKey(activeFormProjectType)
                    && gameForms[activeFormGameType][activeFormProjectType].ContainsKey(activeFormGameFormType)) {

                    Form activeSGForm = gameForms[activeFormGameType][activeFormProjectType][activeFormGameFormType];

                    if(gameType != activeFormGameType
                        || projectType != activeFormProjectType
                        || gameFormType != activeFormGameFormType) {

                        // Hidden rather than closed, so it stays cached and can be shown again
                        // without rebuilding.
                        activeSGForm.Visible = false;
                    } else {
                        //It's the same, return early
                        return activeSGForm;
                    }
                }
            }

            Form SGForm = LoadGameForm(gameType, projectType, gameFormType);

            // A Form must have TopLevel false before it can be added as a child control, so this
            // is set before the main window embeds it, which happens only once per instance.
            if(!MainForm.FormLoaded(SGForm)) {
                SGForm.TopLevel = false;
                MainForm.LoadForm(SGForm);
            }

            SGForm.Show();

            // Recorded so the next call can hide this window or return it early when the same one
            // is requested.
            activeForm = new Tuple<GameType, ProjectType, GameFormType>(gameType, projectType, gameFormType);

            return SGForm;
        }

        /// <summary>
        /// Closes every form held for the game and project type, so the next load builds new ones.
        /// </summary>
        public static void CloseGameForms(GameType gameType, ProjectType projectType) {
            // Nothing cached for this pair means nothing to close.
            if(!gameForms.ContainsKey(gameType) || !gameForms[gameType].ContainsKey(projectType)) {
                return;
            }

            // The values are copied first because each Close can run the FormClosed handler, which
            // removes entries from the dictionary being walked.
            foreach(Form form in new List<Form>(gameForms[gameType][projectType].Values)) {
                form.Close();
            }
        }

        public static bool ToolbarOptionExists(GameType gameType, QuickToolbarOption option) {
            // Game types with no option set, such as None, report no options.
            if(!toolbarOptions.ContainsKey(gameType)) {
                return false;
            }

            return toolbarOptions[gameType].Contains(option);
        }

        /// <summary>
        /// Gives NG and 2I one option each, 3S two and JJBA five; calling it again replaces the
        /// sets instead of adding to them.
        /// </summary>
        private static void SetupQuickToolbarOptions() {
            //NG options
            toolbarOptions[GameType.GameNG] = new HashSet<QuickToolbarOption>();
            toolbarOptions[GameType.GameNG].Add(QuickToolbarOption.ActionWorkshop);

            //2i options
            toolbarOptions[GameType.Game2I] = new HashSet<QuickToolbarOption>();
            toolbarOptions[GameType.Game2I].Add(QuickToolbarOption.ActionWorkshop);

            //3S options
            toolbarOptions[GameType.Game3S] = new HashSet<QuickToolbarOption>();
            toolbarOptions[GameType.Game3S].Add(QuickToolbarOption.ActionWorkshop);
            toolbarOptions[GameType.Game3S].Add(QuickToolbarOption.PaletteWorkshop);

            toolbarOptions[GameType.GameJJBA] = new HashSet<QuickToolbarOption>();
            toolbarOptions[GameType.GameJJBA].Add(QuickToolbarOption.ActionWorkshop);
            toolbarOptions[GameType.GameJJBA].Add(QuickToolbarOption.PaletteWorkshop);
            toolbarOptions[GameType.GameJJBA].Add(QuickToolbarOption.SpriteViewer);
            toolbarOptions[GameType.GameJJBA].Add(QuickToolbarOption.SpriteInjector);
            toolbarOptions[GameType.GameJJBA].Add(QuickToolbarOption.GameModifications);
        }
    }
}
