/*
 * Process-wide state: build flags, the selected game and project type, the main form, and one
 * loaded spec per game type plus one project spec. Specs are held in private fields and reached
 * through GetGameSpec, SetGameSpec and ClearGameSpec, which route by project type first and then
 * game type, or through the typed getters and setters. SelectedGameSpec combines the two selection
 * values through GetGameSpec, so it is null until a matching spec has been stored.
 */
using System;

using ObreLor.GameData;
using ObreLor.Forms.Base;
using ObreLor.GameData.Spec;
using ObreLor.Project;

namespace ObreLor
{
    internal static class Globals
    {
        /// <summary>
        /// Every Testing flag below is derived from this value, so setting it false turns the
        /// testing paths on.
        /// </summary>
        public static bool ReleaseBuild = true;

        public static bool AutoUpdate = true;

        public static GameFormType TestingGameForm = GameFormType.ViewSprites;
        
        public const int NumGames = 3;

        //Storage variables, should never access directly
        private static Game3S gameSpec3S = null;
        private static Game2I gameSpec2I = null;
        private static GameNG gameSpecNG = null;
        private static GameJJBA gameSpecJJBA = null;

        private static GameSpec projectSpec = null;

        public static bool Testing { get { return !ReleaseBuild; } }
        public static bool TestingSpriteViewer { get { return Testing; } }
        public static bool TestingSpriteInjection { get { return Testing; } }
        /// <summary>
        /// This flag and MainFormAutoLoad are false even in testing because of the constant false
        /// operand.
        /// </summary>
        public static bool LoadAsBaseRom { get { return Testing && (false); } }
        public static bool MainFormAutoLoad { get { return Testing && (false); } }

        private static GameType selectedGameType = GameType.None;
        public static GameType SelectedGameType { get { return selectedGameType; } set { selectedGameType = value; } }
        public static GameSpec SelectedGameSpec { get { return GetGameSpec(SelectedGameType, SelectedProjectType); } }

        public static ProjectType SelectedProjectType = ProjectType.None;

        public static Main MainForm = null;

        /// <summary>
        /// A Game lookup with a game type outside the four listed, and any None lookup, return
        /// null.
        /// </summary>
        public static GameSpec GetGameSpec(GameType type, ProjectType projectType) { switch (projectType) {
            case ProjectType.Game: switch (type) {
                    case GameType.GameNG: return Globals.gameSpecNG;
                    case GameType.Game2I: return Globals.gameSpec2I;
                    case GameType.Game3S: return Globals.gameSpec3S;
                    case GameType.GameJJBA: return Globals.gameSpecJJBA;
                    
                } break;
            case ProjectType.Project: return projectSpec;
            case ProjectType.None: break;
        } return null; }
        /// <summary>
        /// Stores the spec by its own ProjectType and Type; only the Project case also updates
        /// SelectedProjectType.
        /// </summary>
        public static void SetGameSpec(GameSpec spec)
        {
            if (spec.ProjectType == ProjectType.Project)
            {
                Globals.projectSpec = spec;
                SelectedProjectType = spec.ProjectType;
            }
            else if (spec.ProjectType == ProjectType.Game)
            {
                // Each cast throws if Type does not match the spec's runtime class.
                switch (spec.Type)
                {
                    case GameType.GameNG:
                        Globals.gameSpecNG = (GameNG)spec;
                        break;
                    case GameType.Game2I:
                        Globals.gameSpec2I = (Game2I)spec;
                        break;
                    case GameType.Game3S:
                        Globals.gameSpec3S = (Game3S)spec;
                        break;
                    case GameType.GameJJBA:
                        Globals.gameSpecJJBA = (GameJJBA)spec;
                        break;
                    default:
                        throw new Exception("GameSpec Invalid: Undefined Error");
                }
            }
            else
                throw new Exception("ProjectType Invalid: Undefined Error");
        }
        
        /// <summary>
        /// Sets the matching field to null; unknown combinations change nothing.
        /// </summary>
        public static void ClearGameSpec(GameType type, ProjectType projectType) { switch (projectType) {
            case ProjectType.Project: projectSpec = null; break;
            case ProjectType.Game: switch (type) {
                    case GameType.GameNG: Globals.gameSpecNG = null; return;
                    case GameType.Game2I: Globals.gameSpec2I = null; return;
                    case GameType.Game3S: Globals.gameSpec3S = null; return;
                    case GameType.GameJJBA: Globals.gameSpecJJBA = null; return;
                } break; }}

        /// <summary>
        /// The typed setters store without checking Type or ProjectType and do not touch the
        /// selection values.
        /// </summary>
        public static Game3S GameSpec3S { get { return gameSpec3S; } }
        public static void SetGame3S(Game3S newSpec) { gameSpec3S = newSpec; }
        public static Game2I GameSpec2I { get { return gameSpec2I; } }
        public static void SetGame2I(Game2I newSpec) { gameSpec2I = newSpec;}
        public static GameNG GameSpecNG { get { return gameSpecNG; } }
        public static void SetGameNG(GameNG newSpec) { gameSpecNG = newSpec; }
        public static GameJJBA GameSpecJJBA { get { return gameSpecJJBA; } }
        public static void SetGameJJBA(GameJJBA newSpec) { gameSpecJJBA = newSpec; }
        
        public static GameSpec ProjectSpec { get { return projectSpec; } }
        public static void SetProjectSpec(GameSpec newProjectSpec) { projectSpec = newProjectSpec; }

        public static bool StreamData = true;
        public static string StreamDataPath = "C:\\fbasrc\\research\\";
    }
}
