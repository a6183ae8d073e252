using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using ThreadState = System.Threading.ThreadState;
using ObreLor.Forms;
using ObreLor.Forms.Actions;
using ObreLor.Forms.Base;
using ObreLor.Forms.Palettes.Jojo;
using ObreLor.Forms.Sprites;
using ObreLor.GameData;
using ObreLor.Project;
using Xunit;

namespace ObreLor.Tests
{
    /// <summary>
    /// The main window as Program.Main starts it, and the calls its menu handlers make.
    /// </summary>
    internal static class MainWindow
    {
        /// <summary>
        /// Runs a job that may show a modal window. Core and the dialogs report errors in message
        /// boxes (a load that throws too, once its Loading dialog has closed); the timer closes
        /// them, or a Loading dialog left by a worker that ended, and the test fails instead of
        /// waiting for good.
        /// </summary>
        public static void Load(Action load)
        {
            Assert.False(Run(load), "The load threw on Core's loading thread, or a message box came up");
        }

        public static bool Run(Action job)
        {
            FieldInfo form = typeof(Core).GetField("loadingForm", BindingFlags.NonPublic | BindingFlags.Static);
            FieldInfo thread = typeof(Core).GetField("loadingThread", BindingFlags.NonPublic | BindingFlags.Static);
            bool failed = false;
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += (x, e) =>
                {
                    var loading = (ObreLor.Forms.Processing.Loading)form.GetValue(null);
                    var worker = (Thread)thread.GetValue(null);
                    if (loading != null && worker != null && (worker.ThreadState & ThreadState.Stopped) != 0)
                    {
                        failed = true;
                        form.SetValue(null, null);
                        loading.ForceClose();
                    }
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().DeclaringType == typeof(MessageBox)).ToArray())
                    {
                        failed = true;
                        box.Close();
                    }
                };
                timer.Start();
                job();
            }
            return failed;
        }

        /// <summary>A fresh start: no game or project loaded, then `new Main()` (Boot.Run inside).</summary>
        public static Main Start()
        {
            foreach (GameType type in new[] { GameType.GameNG, GameType.Game2I, GameType.Game3S, GameType.GameJJBA })
                Globals.ClearGameSpec(type, ProjectType.Game);
            Globals.ClearGameSpec(GameType.None, ProjectType.Project);
            Globals.SelectedGameType = GameType.None;
            Globals.SelectedProjectType = ProjectType.None;
            Main main = null;
            Load(() => main = new Main());
            return main;
        }

        /// <summary>
        /// A JoJo ROM other than the original takes its nested actions from the nested action
        /// guide; a synthetic one has none, given here as a saved guide would hold it.
        /// </summary>
        public static T WithGuide<T>(T spec) where T : GameSpec
        {
            var data = new MemoryStream();
            var w = new BinaryWriter(data);
            w.Write((uint)spec.UnitSpecJJ.TotalUnitCount);
            for (int u = 0; u < spec.UnitSpecJJ.TotalUnitCount; u++)
            {
                w.Write((uint)u);
                w.Write(0u);
            }
            data.Position = 0;
            spec.GuideMaster.GetGuide("GuideNestedAction").LoadData(new BinaryReader(data));
            return spec;
        }

        /// <summary>What File › Open › Open Jojo's Bizarre Adventure does once the folder is checked.</summary>
        public static GameJJBA Open(string dir, RomType type)
        {
            GameJJBA spec = WithGuide(new GameJJBA(ProjectType.Game));
            Load(() => Core.StartLoadingForm(spec, type, dir));
            return spec;
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>Runs a form's own event handler, as a click does.</summary>
        public static void Click(object o, string handler)
        {
            o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        public static string Status(Main main)
        {
            return Field<ToolStripLabel>(main, "lblSelectedGame").Text;
        }

        /// <summary>
        /// File › New › Project as NewProject.btnOK_Click and CompleteCreateProject run it for a
        /// COMBINED folder, then what Main does with the new spec. (The dialog itself loads only the
        /// original ROM: a synthetic one has no nested action guide for it.)
        /// </summary>
        public static GameSpec NewProject(Main main, string romDir, string projectDir, string name)
        {
            GameSpec spec = WithGuide(GameSpec.CreateFromType(GameType.GameJJBA, ProjectType.Project));
            spec.Data.LoadRomData(romDir, RomType.COMBINED);
            spec.ProjectInitialLoad = true;
            spec.LoadGuideData();
            spec.Load();
            spec.ProjectName = name;
            ProjectHandler.SetActiveResource(spec, Path.Combine(projectDir, name));
            ProjectHandler.SaveProject(spec);
            spec.LoadedPath = projectDir;

            Globals.SetGameSpec(spec);
            Globals.SelectedGameType = spec.Type;
            main.RomLoad(spec.Type);
            return spec;
        }
    }

    [Collection("Globals")]
    public class MainWindowTests
    {
        [Fact]
        public void OpeningAJojoFolderSelectsTheGameAndOffersItsTools()
        {
            Main main = MainWindow.Start();
            Assert.Equal("No Game Selected", MainWindow.Status(main));
            string dir = new JojoRom().Rom.WriteCombined();
            Assert.True(GameJJBA.CheckDirectory(dir, RomType.COMBINED));
            Assert.False(GameJJBA.CheckDirectory(dir, RomType.SEPARATED));

            GameJJBA spec = MainWindow.Open(dir, RomType.COMBINED);

            Assert.Same(spec, Globals.SelectedGameSpec);
            Assert.Equal(ProjectType.Game, Globals.SelectedProjectType);
            Assert.Equal(dir, spec.LoadedPath);
            Assert.Equal("Game Selected: " + spec.Name, MainWindow.Status(main));
            Assert.True(MainWindow.Field<ToolStripButton>(main, "btnSelectJJBA").Enabled);
            Assert.False(MainWindow.Field<ToolStripButton>(main, "btnSelectProject").Enabled);
            foreach (QuickToolbarOption option in new[] { QuickToolbarOption.ActionWorkshop, QuickToolbarOption.PaletteWorkshop,
                QuickToolbarOption.SpriteViewer, QuickToolbarOption.GameModifications })
                Assert.True(FormCore.ToolbarOptionExists(GameType.GameJJBA, option));
            Assert.False(FormCore.ToolbarOptionExists(GameType.None, QuickToolbarOption.ActionWorkshop));
        }

        [Fact]
        public void AFolderWithoutEveryRomFileIsRefused()
        {
            var rom = new JojoRom();
            string dir = rom.Rom.WriteSeparated();
            File.Delete(dir + rom.Rom.Spec.GetRomNamesSeparatedM().Last());

            Assert.False(GameJJBA.CheckDirectory(dir, RomType.COMBINED));
            Assert.False(GameJJBA.CheckDirectory(dir, RomType.SEPARATED));
            Assert.False(GameJJBA.CheckDirectory(SyntheticRom.NewFolder(), RomType.COMBINED));
        }

        [Fact]
        public void ARomFileThatCannotBeReadIsReportedAndTheGameIsNotOpened()
        {
            Main main = MainWindow.Start();
            var rom = new JojoRom();
            string dir = rom.Rom.WriteCombined();
            File.WriteAllBytes(dir + rom.Rom.Spec.GetRomNamesCombinedM()[0], new byte[16]);
            Assert.True(GameJJBA.CheckDirectory(dir, RomType.COMBINED));

            // The load's error comes up in a message box, and the loading dialog closes.
            Assert.True(MainWindow.Run(() => Core.StartLoadingForm(MainWindow.WithGuide(new GameJJBA(ProjectType.Game)), RomType.COMBINED, dir)));
            Assert.Null(typeof(Core).GetField("loadingForm", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
            Assert.Null(Globals.GameSpecJJBA);
            Assert.Equal("No Game Selected", MainWindow.Status(main));

            // The program goes on: the folder, once whole, opens.
            rom.Rom.WriteCombined(dir);
            Assert.Same(MainWindow.Open(dir, RomType.COMBINED), Globals.SelectedGameSpec);
        }

        [Fact]
        public void WithBothLayoutsTheChosenOneIsLoaded()
        {
            MainWindow.Start();
            var rom = new JojoRom();
            string dir = rom.Rom.WriteSeparated(rom.Rom.WriteCombined());
            Assert.True(GameJJBA.CheckDirectory(dir, RomType.COMBINED) && GameJJBA.CheckDirectory(dir, RomType.SEPARATED));

            ChooseRomType chooser = new ChooseRomType();
            MainWindow.Field<RadioButton>(chooser, "rbSeparated").Checked = true;
            MainWindow.Click(chooser, "btnOK_Click");
            Assert.Equal(DialogResult.OK, chooser.DialogResult);
            GameJJBA spec = MainWindow.Open(dir, chooser.SelectedRomType);

            Assert.Equal(RomType.SEPARATED, spec.LoadedRomType);
            Assert.Same(spec, Globals.GameSpecJJBA);
        }

        [Fact]
        public void ANewProjectIsSavedAndOpensAgainAsTheSameGame()
        {
            Main main = MainWindow.Start();
            string romDir = new JojoRom().Rom.WriteCombined();
            string projectDir = SyntheticRom.NewFolder();

            // The dialog checks its fields and the folder first: one without the ROM files is refused.
            NewProject np = new NewProject();
            MainWindow.Field<TextBox>(np, "tbName").Text = "proj";
            MainWindow.Field<TextBox>(np, "tbSourceDir").Text = projectDir;
            MainWindow.Field<TextBox>(np, "tbProjectDir").Text = projectDir;
            Assert.True(MainWindow.Run(() => MainWindow.Click(np, "btnOK_Click")));
            Assert.Null(np.NewSpec);
            Assert.NotEqual(DialogResult.OK, np.DialogResult);

            GameSpec created = MainWindow.NewProject(main, romDir, projectDir, "proj");
            Assert.Equal("Game Selected: " + created.Name + " ( Project )", MainWindow.Status(main));
            Assert.True(MainWindow.Field<ToolStripButton>(main, "btnSelectProject").Enabled);

            // File › Save on the project, then File › Close.
            created.Data.Set32(0x06000200, 0xCAFEF00D);
            Core.SaveRom(GameType.GameJJBA, ProjectType.Project, true);
            byte[] userChecksum = created.Data.UserChecksum;
            Core.CloseGame(GameType.GameJJBA, ProjectType.Project);
            Assert.Null(Globals.ProjectSpec);
            Assert.Equal("No Game Selected", MainWindow.Status(main));

            // File › Open Project.
            string tc = Path.Combine(projectDir, "proj", "proj.tc");
            MainWindow.Load(() => Core.StartLoadProject(tc));

            GameSpec opened = Globals.SelectedGameSpec;
            Assert.NotSame(created, opened);
            Assert.Same(opened, Globals.ProjectSpec);
            Assert.Equal(GameType.GameJJBA, opened.Type);
            Assert.Equal("proj", opened.ProjectName);
            Assert.Equal(0xCAFEF00Du, opened.Data.Get32(0x06000200));
            Assert.Equal(userChecksum, opened.Data.UserChecksum);
            Assert.Equal("Game Selected: " + opened.Name + " ( Project )", MainWindow.Status(main));
        }

        [Fact]
        public void SaveExportAndCloseActOnTheSelectionAndCloseFallsBackToTheGame()
        {
            Main main = MainWindow.Start();
            string dir = new JojoRom().Rom.WriteCombined();
            GameJJBA game = MainWindow.Open(dir, RomType.COMBINED);

            // File › Save writes the game back where it came from.
            game.Data.Set32(0x06000200, 0x600DF00D);
            Core.SaveRom(Globals.SelectedGameType, Globals.SelectedProjectType, true);
            var check = new GameJJBA(ProjectType.Game);
            Core.LoadRom(check, RomType.COMBINED, dir);
            Assert.Equal(0x600DF00Du, check.Data.Get32(0x06000200));

            // A project of the same game; the toolbar's select buttons switch between the two.
            GameSpec project = MainWindow.NewProject(main, dir, SyntheticRom.NewFolder(), "other");
            MainWindow.Click(main, "btnSelectJJBA_Click");
            Assert.Same(game, Globals.SelectedGameSpec);
            Assert.Equal("Game Selected: " + game.Name, MainWindow.Status(main));
            MainWindow.Click(main, "btnSelectProject_Click");
            Assert.Same(project, Globals.SelectedGameSpec);

            // File › Export › Split Rom writes a folder that opens.
            string export = SyntheticRom.NewFolder();
            Core.SaveRom(Globals.SelectedGameType, Globals.SelectedProjectType, RomType.SEPARATED, export, true);
            Assert.True(GameJJBA.CheckDirectory(export, RomType.SEPARATED));

            // Closing the project selects the game still loaded.
            Core.CloseGame(Globals.SelectedGameType, Globals.SelectedProjectType);
            Assert.Same(game, Globals.SelectedGameSpec);
            Assert.Equal("Game Selected: " + game.Name, MainWindow.Status(main));

            Core.CloseGame(Globals.SelectedGameType, Globals.SelectedProjectType);
            Assert.Null(Globals.GameSpecJJBA);
            Assert.Equal(GameType.None, Globals.SelectedGameType);
            Assert.Equal("No Game Selected", MainWindow.Status(main));
        }

        [Fact]
        public void PreferencesAreWrittenAndAutoLoadedAtTheNextStart()
        {
            MainWindow.Start();
            // 3rd Strike: loaded at start only through the preferences (its Open item is for testing).
            var rom = new SyntheticRom(new Game3S(ProjectType.Game));
            rom.Set32(0x0608BF40, 0x06426B4C);
            string romDir = rom.WriteCombined();
            string[] keys = { "AutoLoadRom", "RomPath3S", "RomType3S" };
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = SyntheticRom.NewFolder();
            try
            {
                FormPreferences preferences = new FormPreferences();
                MainWindow.Field<CheckBox>(preferences, "cbAutoLoad").Checked = true;
                MainWindow.Field<TextBox>(preferences, "tbPath3S").Text = romDir;
                MainWindow.Click(preferences, "btnOK_Click");
                Assert.Equal(DialogResult.OK, preferences.DialogResult);
                Assert.Contains("RomPath3S=" + romDir, File.ReadAllLines("config.cfg"));
                Assert.Contains("RomType3S=COMBINED", File.ReadAllLines("config.cfg"));

                // The next start has nothing in memory and reads config.cfg.
                Array.ForEach(keys, Config.ClearValue);
                Main main = MainWindow.Start();

                Game3S spec = Globals.GameSpec3S;
                Assert.NotNull(spec);
                Assert.Equal(romDir, spec.LoadedPath);
                Assert.Equal(RomType.COMBINED, spec.LoadedRomType);
                Assert.Same(spec, Globals.SelectedGameSpec);
                Assert.Equal("Game Selected: " + spec.Name, MainWindow.Status(main));
            }
            finally
            {
                Array.ForEach(keys, Config.ClearValue);
                Environment.CurrentDirectory = cwd;
            }
        }

        [Fact]
        public void ToolsOpenOneFormEachInsideTheMainWindow()
        {
            Main main = MainWindow.Start();
            MainWindow.Open(new JojoRom().Rom.WriteCombined(), RomType.COMBINED);
            var tools = new Dictionary<GameFormType, Type> {
                { GameFormType.ModifyAction, typeof(ActionWorkshopJJ) },
                { GameFormType.ViewSprites, typeof(FormSpriteViewer) },
                { GameFormType.ModifyCharacterPalette, typeof(UnitPaletteWorkshop) },
                { GameFormType.GameModification, typeof(FormGameModification) } };

            var opened = new List<Form>();
            foreach (var tool in tools)
            {
                Form form = FormDriver.Open(GameType.GameJJBA, tool.Key);
                Assert.IsType(tool.Value, form);
                Assert.Same(main, form.MdiParent);
                Assert.Same(form, FormCore.LoadGameForm(GameType.GameJJBA, ProjectType.Game, tool.Key));
                opened.Add(form);
            }

            // A closed form is forgotten, and the next open builds a new one, with a new docked viewer.
            opened.ForEach(x => x.Close());
            Form again = FormDriver.Open(GameType.GameJJBA, GameFormType.ModifyAction);
            Assert.NotSame(opened[0], again);
            Assert.False(FormDriver.Get<ViewerAssist>(again, "viewerAssist").Viewer.IsDisposed);

            // Closing the game closes its forms: the game opened again gets new ones.
            Core.CloseGame(GameType.GameJJBA, ProjectType.Game);
            MainWindow.Open(new JojoRom().Rom.WriteCombined(), RomType.COMBINED);
            Assert.NotSame(again, FormDriver.Open(GameType.GameJJBA, GameFormType.ModifyAction));
        }
    }
}
