/*
 * Main window of the editor: it lets the user open, select, save and close games or projects, and
 * opens the tool windows for whichever one is selected. The constructor runs the boot step and
 * auto-selects a game, then builds the status strip items. From then on, every open, load, close
 * or selection change calls UpdateEnableControls and UpdateSelectedGame to refresh the UI. The
 * selection itself lives in Globals (SelectedGameType, SelectedProjectType, SelectedGameSpec), not
 * in this form. Menu and toolbar handlers read that shared selection and pass it to Core or
 * FormCore, which do the loading, saving and form creation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObreLor;
using System.IO;
using ObreLor.Sprites;
using Newtonsoft.Json;
using ObreLor.GameData;
using ObreLor.UnitData;
using ObreLor.Project;
using ObreLor.Forms.Palettes;
using ObreLor.Forms.Processing;
using ObreLor.Forms.Sprites;
using ObreLor.Records;
using System.Drawing;
using System.Threading;
using ObreLor.Forms.Base;

namespace ObreLor.Forms.Base
{
    public partial class Main : Form
    {
        private Loading loadingForm;
        private Thread loadingThread;
        /// <summary>
        /// The status strip label, icon button and separator are created in code rather than in the
        /// designer, so they are null until the constructor builds them.
        /// </summary>
        private ToolStripLabel lblSelectedGame;
        private ToolStripButton btnSelectedGame;
        private ToolStripSeparator statusSeparator;

        public Main()
        {

            // Globals.MainForm is assigned before InitializeComponent and Boot.Run, so anything
            // those reach through Globals already sees this form.
            Globals.MainForm = this;
            InitializeComponent();
            Boot.Run();
            

            // FormCore gets its reference only after Boot.Run has finished, and before
            // AutoSelectGame picks the game that the status strip will show.
            FormCore.MainForm = this;
            Core.AutoSelectGame();

            this.lblSelectedGame = new ToolStripLabel();
            this.btnSelectedGame = new ToolStripButton();
            this.statusSeparator = new ToolStripSeparator();

            // The icon button starts with no size and hidden; UpdateSelectedGame gives it the game
            // icon and shows it once a game is selected.
            this.btnSelectedGame.Size = new System.Drawing.Size(0, 0);
            this.lblSelectedGame.Text = "No Game Open";

            // The add order fixes the left-to-right order on the status strip: icon, then text,
            // then separator.
            statusStripMain.Items.Add(btnSelectedGame);
            statusStripMain.Items.Add(lblSelectedGame);
            statusStripMain.Items.Add(statusSeparator);

            btnSelectedGame.Visible = false;
            // These refresh calls must come after the status items exist, because
            // UpdateSelectedGame writes to lblSelectedGame and btnSelectedGame and would fail on
            // null fields.
            UpdateEnableControls();
            UpdateSelectedGame();

            // Replaces the title set by the designer with the application display string.
            this.Text = VersionInfo.ApplicationDisplay;
            debuggingToolStripMenuItem.Visible = Globals.Testing;

        }

        /// <summary>
        /// Each selector button is shown and enabled together, and only while that game is loaded
        /// as a plain game; the Project button instead checks GameType.None with
        /// ProjectType.Project. Called on construction, load and close.
        /// </summary>
        private void UpdateEnableControls()
        {
            btnSelectNG.Enabled = btnSelectNG.Visible = Core.IsGameLoaded(GameType.GameNG, ProjectType.Game);
            btnSelect2I.Enabled = btnSelect2I.Visible = Core.IsGameLoaded(GameType.Game2I, ProjectType.Game);
            btnSelect3S.Enabled = btnSelect3S.Visible = Core.IsGameLoaded(GameType.Game3S, ProjectType.Game);
            btnSelectJJBA.Enabled = btnSelectJJBA.Visible = Core.IsGameLoaded(GameType.GameJJBA, ProjectType.Game);
            btnSelectProject.Enabled = btnSelectProject.Visible = Core.IsGameLoaded(GameType.None, ProjectType.Project);

        }

      

        /// <summary>
        /// Rebuilds the status text from the shared selection. For example, a spec named X that is
        /// a project gives "Game Selected: X ( Project )", and GameType.None hides the icon. Both
        /// branches end by refreshing the quick toolbar.
        /// </summary>
        private void UpdateSelectedGame()
        {
            if (Globals.SelectedGameType == GameType.None)
            {
                lblSelectedGame.Text = "No Game Selected";
                btnSelectedGame.Visible = false;
            }
            else
            {
                lblSelectedGame.Text = "Game Selected: " + Globals.SelectedGameSpec.Name;

                if (Globals.SelectedGameSpec.ProjectType == ProjectType.Project)
                {
                    lblSelectedGame.Text += " ( Project )";
                }

                btnSelectedGame.Image = FormCore.GetProperGameIcon(Globals.SelectedGameSpec);
                btnSelectedGame.Visible = true;
            }

            UpdateQuickToolbar();

        }
        

        /// <summary>
        /// Each quick button is visible only when FormCore reports that option for the selected
        /// game type. The Tools menu applies the same checks as enabled states.
        /// </summary>
        private void UpdateQuickToolbar()
        {
            btnActionWorkshop.Visible = FormCore.ToolbarOptionExists(Globals.SelectedGameType, QuickToolbarOption.ActionWorkshop);
            btnSpriteViewer.Visible = FormCore.ToolbarOptionExists(Globals.SelectedGameType, QuickToolbarOption.SpriteViewer);
            btnPaletteWorkshop.Visible = FormCore.ToolbarOptionExists(Globals.SelectedGameType, QuickToolbarOption.PaletteWorkshop);
        }

        private void menuItemPreferences_Click(object sender, EventArgs e)
        {
            FormPreferences testView = new FormPreferences();
            testView.ShowDialog();
        }

        private void btnOpenMotion_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Handles MainForm OnShown; loads game and progress form.
        /// </summary>
        private void OnShown(object sender, EventArgs e)
        {
            // The versions are compared as numbers, and a missing registry value counts as "0.00".
            // For example, current "0.03" against stored "0.02" shows the notice once, then stores
            // "0.03" so it does not appear again until the version rises.
            if (Convert.ToDouble(VersionInfo.Version) > Convert.ToDouble(RegistryCore.GetStringValue(RegSubKey.LastLoadVersion, "0.00")))
            {
                MessageBox.Show(
                    "Hello, and thank you for testing out this program." + "\n" +
                    "\n" +
                    "Please note that this is an ALPHA build. This build does not guarantee that the projects or roms generated by the program in the current state will be " +
                    "in a persistent state to load and build upon." + "\n" +
                    "\n" +
                    "Use at your own risk and always make backups!"
                    , VersionInfo.ApplicationDisplay, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                RegistryCore.SetValue(RegSubKey.LastLoadVersion, VersionInfo.Version);
            }

            // When auto-load is on, the configured test form for the selected game opens as soon
            // as the window is first shown.
            if (Globals.MainFormAutoLoad)
            {
                FormCore.LoadShowGameForm(Globals.SelectedGameType, Globals.SelectedProjectType, Globals.TestingGameForm);
            }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // Always opens a sprite viewer for the 2nd Impact spec, whatever game is selected.
            LoadForm(Globals.GameSpec2I, new FormSpriteViewer(Globals.GameSpec2I));
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Begins the loading process.
        /// </summary>
        private void BeginLoad(GameType type, ProjectType projectType)
        {
            String path;

            // Cancelling the folder dialog gives an empty or whitespace path, and the method
            // returns at the next check without loading anything.
            path = FH.ShowDirDialog("");

            RomType rType = RomType.NONE;

            if (string.IsNullOrWhiteSpace(path))
            {
                return;
            }

            // Later directory checks and the loader expect a trailing separator, so file names can
            // be appended to the path directly.
            path += @Path.DirectorySeparatorChar;

            {
                GameSpec spec = null;
                Boolean combined = false;
                Boolean separate = false;

                // For the chosen game this builds a spec with the requested project type and
                // probes the folder for both ROM layouts independently, so either, both or neither
                // may match.
                switch (type)
                {
                    case GameType.GameNG:
                        spec = new GameNG(projectType);
                        combined = GameNG.CheckDirectory(path, RomType.COMBINED);
                        separate = GameNG.CheckDirectory(path, RomType.SEPARATED);
                        break;
                    case GameType.Game2I:
                        spec = new Game2I(projectType);
                        combined = Game2I.CheckDirectory(path, RomType.COMBINED);
                        separate = Game2I.CheckDirectory(path, RomType.SEPARATED);
                        break;
                    case GameType.Game3S:
                        spec = new Game3S(projectType);
                        combined = Game3S.CheckDirectory(path, RomType.COMBINED);
                        separate = Game3S.CheckDirectory(path, RomType.SEPARATED);
                        break;
                    case GameType.GameJJBA:
                        spec = new GameJJBA(projectType);
                        combined = GameJJBA.CheckDirectory(path, RomType.COMBINED);
                        separate = GameJJBA.CheckDirectory(path, RomType.SEPARATED);
                        break;


                }

                // With neither layout found, the user is told and nothing is loaded.
                if (!combined && !separate)
                {
                    MessageBox.Show("Cannot Find Valid Roms For " + spec.Name);
                    return;
                }


                // When both layouts are present the user picks one, and that choice is loaded through
                // the loading form below.
                if (combined & separate)
                {
                    //Prompt for rom grab...

                    ChooseRomType crt = new ChooseRomType();
                    // Cancelling the layout chooser drops the spec and returns before any loading
                    // starts.
                    if (crt.ShowDialog() == DialogResult.OK)
                    {
                        rType = crt.SelectedRomType;
                    }
                    else
                    {
                        spec = null;
                        return;
                    }

                }
                else
                {
                    // Exactly one layout matched here, so rType takes that one. For example,
                    // combined=true, separate=false gives COMBINED.
                    if (combined)
                    {
                        rType = RomType.COMBINED;
                    }

                    if (separate)
                    {
                        rType = RomType.SEPARATED;
                    }
                }
                

                // Also reached after the chooser branch, with the chosen type.
                Core.StartLoadingForm(spec, rType, path);
            }
        }

        /// <summary>
        /// Asks for a project file and hands its path to Core.StartLoadProject; an empty or
        /// whitespace result, such as a cancelled dialog, returns without loading.
        /// </summary>
        private void LoadProject()
        {
            String path;

            path = FH.ShowProjectOpenDialog();

            if (string.IsNullOrWhiteSpace(path))
            {
                return;
            }

            Core.StartLoadProject(path);
            
        }

        /// <summary>
        /// Loads a child form
        /// </summary>
        /// <param name="spec"></param>
        /// <param name="newForm"></param>
        public void LoadForm(GameSpec spec, Form newForm)
        {
            // Makes the form an MDI child of this window, hooks its close event, and shows it.
            newForm.MdiParent = this;
            newForm.FormClosed += new FormClosedEventHandler(newForm_FormClosed);
            newForm.Show();
        }

        /// <summary>
        /// Close handler attached to every form opened through LoadForm(GameSpec, Form); it has no
        /// body.
        /// </summary>
        protected void newForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }




        /// <summary>
        /// Function to be called when a rom is closed.
        /// </summary>
        /// <param name="type"></param>
        public void RomClose(GameType type)
        {
            // A close can change which games are loaded and which one is selected, so both the
            // selector buttons and the status strip are rebuilt.
            UpdateEnableControls();
            UpdateSelectedGame();
        }

        /// <summary>
        /// Function to be called when a rom is loaded.
        /// </summary>
        /// <param name="type"></param>
        public void RomLoad(GameType type)
        {
            // Same refresh as RomClose, so newly loaded games get their selector button and the
            // status text is updated.
            UpdateEnableControls();
            UpdateSelectedGame();
        }

        public bool FormLoaded(Form form)
        {
            // Checks only this form's own Controls collection for the given form.
            return this.Controls.Contains(form);
        }

        public void LoadForm(Form form)
        {
            // Unlike the other overload, this sets the MDI parent without showing the form or
            // hooking its close event.
            form.MdiParent = this;
        }

        private void OnOpenDropDownOpening(object sender, EventArgs e)
        {
            // Directory-open entries are enabled only in testing mode and only while that game is
            // not already loaded; the JJBA entry is left as the designer set it.
            moOpenNGDir.Enabled = !Core.IsGameLoaded(GameType.GameNG, ProjectType.Game) && Globals.Testing;
            moOpen2IDir.Enabled = !Core.IsGameLoaded(GameType.Game2I, ProjectType.Game) && Globals.Testing;
            moOpen3SDir.Enabled = !Core.IsGameLoaded(GameType.Game3S, ProjectType.Game) && Globals.Testing;
        }

        private void OnCloseDropDownOpening(object sender, EventArgs e)
        {
        }

        private void OnClickSelectNG(object sender, EventArgs e)
        {
            // Each game selector sets the game type and forces ProjectType.Game, then refreshes
            // the status strip and quick toolbar.
            Globals.SelectedGameType = GameType.GameNG;
            Globals.SelectedProjectType = ProjectType.Game;
            UpdateSelectedGame();
        }

        private void OnClickSelect2I(object sender, EventArgs e)
        {
            Globals.SelectedGameType = GameType.Game2I;
            Globals.SelectedProjectType = ProjectType.Game;
            UpdateSelectedGame();
        }

        /// <summary>
        /// Like the other game buttons, this also resets the project type to Game so a previous
        /// project selection is not kept.
        /// </summary>
        private void OnClickSelect3S(object sender, EventArgs e)
        {
            Globals.SelectedGameType = GameType.Game3S;
            Globals.SelectedProjectType = ProjectType.Game;
            UpdateSelectedGame();
        }

        private void OnOpenModifyAction(object sender, EventArgs e)
        {
            FormCore.LoadShowGameForm(Globals.SelectedGameType, Globals.SelectedProjectType, GameFormType.ModifyAction);
        }
        
        private void OnSave(object sender, EventArgs e)
        {
            // Saves whatever is selected through Core.SaveRom, using the selected game and project
            // type.
            Core.SaveRom(Globals.SelectedGameType, Globals.SelectedProjectType, true);
        }
        
        private void OnSaveAsCombined(object sender, EventArgs e)
        { 
            // The two combined-ROM entries differ only in the encrypt flag passed to
            // SaveAsCombined: true here, false for the decrypted entry.
            SaveAsCombined(true);
            
        }

        private void OnSaveAsCombinedDecrypted(object sender, EventArgs e)
        {
            SaveAsCombined(false);
        }

        private void SaveAsCombined(bool encrypt)
        {
            // Cancelling the folder dialog skips the save. Otherwise a trailing separator is
            // appended before the combined save, as BeginLoad does for loading.
            String path = FH.ShowDirDialog("");

            if (!string.IsNullOrWhiteSpace(path))
            {
                Core.SaveRom(Globals.SelectedGameType, Globals.SelectedProjectType, RomType.COMBINED, path + @Path.DirectorySeparatorChar, encrypt);
            }
        }


        private void OnSaveAsSplit(object sender, EventArgs e)
        {
            String path = FH.ShowDirDialog("");

            if (!string.IsNullOrWhiteSpace(path))
            {
                // A split save always passes true for the encrypt argument and uses the separated
                // layout.
                Core.SaveRom(Globals.SelectedGameType, Globals.SelectedProjectType, RomType.SEPARATED, path + @Path.DirectorySeparatorChar, true);
            }
        }

        private void OnClose(object sender, EventArgs e)
        {
                         

            // Closes the selected game or project. The status strip is not refreshed here, so the
            // refresh relies on RomClose being called.
            Core.CloseGame(Globals.SelectedGameType, Globals.SelectedProjectType);
            // Force GC to run for certain clocks that are unmanaged through delegates.
            GC.Collect();
        }

        private void OnFileDropDownOpening(object sender, EventArgs e)
        {
            // Close, Save and Save As are usable only while a game type is selected.
            closeToolStripMenuItem.Enabled = Globals.SelectedGameType != GameType.None ? true : false;
            saveToolStripMenuItem.Enabled = Globals.SelectedGameType != GameType.None ? true : false;
            saveAsToolStripMenuItem.Enabled = Globals.SelectedGameType != GameType.None ? true : false;

            // For a project, the Save As submenu is relabelled Export and the extra item (also
            // captioned Save As) runs SaveProjectAs. For a game, the label returns to Save As and
            // that item is hidden. For None, the label keeps its last text and only the extra item
            // is hidden.
            switch (Globals.SelectedProjectType)
            {
                case ProjectType.Project:
                    saveAsToolStripMenuItem.Text = "E&xport";
                    placeholderToolStripMenuItem.Visible = true;
                    break;

                case ProjectType.Game:
                    saveAsToolStripMenuItem.Text = "Save &As";
                    placeholderToolStripMenuItem.Visible = false;
                    break;

                case ProjectType.None:
                    placeholderToolStripMenuItem.Visible = false;
                    break;
            }

        }

        private void OnClickExit(object sender, EventArgs e)
        {
            this.Close();
        }

        private void OnOpeningTools(object sender, EventArgs e)
        {
            // Tools entries are enabled per FormCore.ToolbarOptionExists for the selected game
            // type, with Game Modifications checked as well. Background Surface is shown only in
            // testing mode.
            modifyActionToolStripMenuItem.Enabled = FormCore.ToolbarOptionExists(Globals.SelectedGameType, QuickToolbarOption.ActionWorkshop);
            viewSpritesToolStripMenuItem.Enabled = FormCore.ToolbarOptionExists(Globals.SelectedGameType, QuickToolbarOption.SpriteViewer);
            modifyCharacterPaletteToolStripMenuItem.Enabled = FormCore.ToolbarOptionExists(Globals.SelectedGameType, QuickToolbarOption.PaletteWorkshop);
            modificationsToolStripMenuItem.Enabled = FormCore.ToolbarOptionExists(Globals.SelectedGameType, QuickToolbarOption.GameModifications);
            backgroundSurfaceToolStripMenuItem.Visible = Globals.Testing;
        }

        private void viewSpritesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormCore.LoadShowGameForm(Globals.SelectedGameType, Globals.SelectedProjectType, GameFormType.ViewSprites);
        }

        private void toolStripButton1_Click_1(object sender, EventArgs e)
        {
            // Reads, for sprite indices 0 to 4095, the 16-bit value at each sprite's address slot.
            // Each slot address is recorded once (the first read wins), and the values are sorted
            // and written as four-digit hex lines to "motionstuff.txt" in the working directory.
            GameSpec spec = Globals.SelectedGameSpec;

            Dictionary<uint, uint> addresses = new Dictionary<uint, uint>();

            using (System.IO.TextWriter tw = System.IO.File.CreateText("motionstuff.txt"))
            {


                for (int i = 0; i < 4096; i++)
                {
                    uint address = spec.ParamSprite.GetSpriteAddressAddress(i);
                    uint add = spec.Data.Get16(address);
                    if (!addresses.ContainsKey(address))
                    {
                        addresses[address] = add;
                    }
                }

                uint[] arr = addresses.Values.ToArray<uint>();
                Array.Sort<uint>(arr);
                Array.ForEach<uint>(arr, delegate(uint x) { tw.WriteLine(x.ToString("X4")); });
            }
        }

       
        private void toolStripButton1_Click_2(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Opens 3rd Strike directory.
        /// </summary>
        private void MenuOpen3S(object sender, EventArgs e)
        {
            // The three directory-open handlers and the JJBA one all go through BeginLoad as plain
            // games, not projects.
            BeginLoad(GameType.Game3S, ProjectType.Game);
        }

        private void moOpen2IDir_Click(object sender, EventArgs e)
        {
            BeginLoad(GameType.Game2I, ProjectType.Game);
        }

        private void moOpenNGDir_Click(object sender, EventArgs e)
        {
            BeginLoad(GameType.GameNG, ProjectType.Game);
        }

        private void debuggingToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void menuItemOpenDebug_Click(object sender, EventArgs e)
        {
            // Opens the debugging form for the current selection.
            FormCore.LoadShowGameForm(Globals.SelectedGameType, Globals.SelectedProjectType, GameFormType.Debugging);
        }

        private void toolStripButton2_Click_1(object sender, EventArgs e)
        {

        }

        private void modifyCharacterPaletteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormCore.LoadShowGameForm(Globals.SelectedGameType, Globals.SelectedProjectType, GameFormType.ModifyCharacterPalette);
        }

        private void toolStripButton2_Click_2(object sender, EventArgs e)
        {
            // Removes sprites 0 to 1535 from the selected spec one by one. Both record spaces are
            // consolidated only after all removals, and OperationComplete runs last.
            for (int i = 0; i < 1536; i++)
            {
                SpriteHandler.RemoveSprite(Globals.SelectedGameSpec, i);
            }

            Globals.SelectedGameSpec.RecordMaster.UserSpace.ConsolidateEachSpace();
            Globals.SelectedGameSpec.RecordMaster.ProgramSpace.ConsolidateEachSpace();
            RecordSpaceGroup.OperationComplete(Globals.SelectedGameSpec);
            
        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            FormCore.LoadShowGameForm(Globals.SelectedGameType, Globals.SelectedProjectType, GameFormType.ManageCode);
        }

        private void toolStripButton3_Click_1(object sender, EventArgs e)
        {
        }



        private void projectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // On OK the new spec becomes the shared selection, and RomLoad refreshes the selector
            // buttons and status strip. Cancelling changes nothing.
            NewProject np = new NewProject();
            if (np.ShowDialog() == DialogResult.OK)
            {
                Globals.SetGameSpec(np.NewSpec);
                Globals.SelectedGameType = np.NewSpec.Type;
                RomLoad(np.NewSpec.Type);
            }


        }

        private void openProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadProject();
        }

        private void btnSelectProject_Click(object sender, EventArgs e)
        {
            // Selects the loaded project, using the game type stored on the project spec and
            // marking the selection as a project.
            Globals.SelectedGameType = Globals.ProjectSpec.Type;
            Globals.SelectedProjectType = ProjectType.Project;
            UpdateSelectedGame();
        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            
            // Writes, for every unit of the selected JJBA spec, one line of an initializer listing
            // its action group addresses as eight-digit hex. Action types are walked from 0
            // upward, and each unit's list stops at the first missing action type or zero address.
            TextWriter writer = System.IO.File.CreateText("jojo_stuff.txt");
            List<List<uint>> addresses = new List<List<uint>>();
            GameJJBA jjba = (GameJJBA)Globals.SelectedGameSpec;

            int max = jjba.UnitSpecJJ.TotalUnitCount;

            writer.WriteLine("List<uint[]> ActionAddresses = New List<uint[]>()");
            writer.WriteLine("{");

            for (int i = 0; i < max; i++)
            {
                int index = 0;
                string entry = "";
                uint val = jjba.UnitSet[i].ActionGroups[(ActionType)index].Address;
               
                // For example, if action types 0 and 1 have nonzero addresses and 2 is absent, the
                // line holds two entries separated by a comma.
                while (val != 0)
                {

                    if (index >= 1)
                        entry += ",";

                    entry += String.Format("0x{0:X8}", val);

                    index++;

                    if (!jjba.UnitSet[i].ActionGroups.ContainsKey((ActionType)index))
                    {
                        val = 0;
                    }
                    else
                    {
                        val = jjba.UnitSet[i].ActionGroups[(ActionType)index].Address;   
                    }
                    
                }

                // A unit whose first address is zero gives an empty array line.
                writer.WriteLine("\tnew uint[]{" + entry + "},");

            }

            writer.WriteLine("};");


            
            writer.Close();
        }

        private void moOpenJOJOBA_Click(object sender, EventArgs e)
        {
            BeginLoad(GameType.GameJJBA, ProjectType.Game);
        }

        private void aboutToolStripMenuItem2_Click(object sender, EventArgs e)
        {

        }

        private void aboutToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            About ab = new About();
            ab.ShowDialog();
        }

        private void saveAsToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
        }



        private void placeholderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveProjectAs();
        }

        private void SaveProjectAs()
        {
            // The project takes the chosen folder and name before it is saved there.
            SaveFileDialog sfd = new SaveFileDialog();
            // The save dialog sets no initial folder or file name.
            var path = Globals.SelectedGameSpec.LoadedPath;
            sfd.Filter = "ObreLor File (*.tc)|*.tc|All files (*.*)|*.*";
            sfd.OverwritePrompt = true;

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // For example, choosing Folder\MyMod.tc sets the project name to "MyMod" and the
                // resource folder to "Folder". The project is saved there first, and only then is
                // LoadedPath pointed at the chosen file.
                Globals.SelectedGameSpec.ProjectName = Path.GetFileNameWithoutExtension(sfd.FileName);
                ObreLor.Project.ProjectHandler.SetActiveResource(Globals.SelectedGameSpec, Path.GetDirectoryName(sfd.FileName));
                ObreLor.Project.ProjectHandler.SaveProject(Globals.SelectedGameSpec);
                Globals.SelectedGameSpec.LoadedPath = sfd.FileName;
            }
        }

        private void btnActionWorkshop_Click(object sender, EventArgs e)
        {
            // The quick toolbar buttons open the same game forms as their Tools menu entries.
            FormCore.LoadShowGameForm(Globals.SelectedGameType, Globals.SelectedProjectType, GameFormType.ModifyAction);
            
        }

        private void btnSpriteWorkshop_Click(object sender, EventArgs e)
        {
            FormCore.LoadShowGameForm(Globals.SelectedGameType, Globals.SelectedProjectType, GameFormType.ViewSprites);
        }

        private void btnPaletteWorkshop_Click(object sender, EventArgs e)
        {
            FormCore.LoadShowGameForm(Globals.SelectedGameType, Globals.SelectedProjectType, GameFormType.ModifyCharacterPalette);
        }

        private void btnSelectJJBA_Click(object sender, EventArgs e)
        {
            // Same selection pattern as the other game buttons, for JJBA.
            Globals.SelectedGameType = GameType.GameJJBA;
            Globals.SelectedProjectType = ProjectType.Game;
            UpdateSelectedGame();
        }





        #region stuff

        private void OptionSelect_Load(object sender, EventArgs e)
        {
            

        }

        private void toolStripButton1_Click_3(object sender, EventArgs e)
        {
            // Casts the selection to the JJBA spec, then overwrites five fixed regions of its data
            // with zero bytes.
            GameJJBA spec = (GameJJBA)Globals.SelectedGameSpec;
            NormalSpriteDef s0 = spec.SpriteGroups[0].GetSprite(0);
            
            spec.Data.FillBlock(0x02A86B92, 65134, 0);
            spec.Data.FillBlock(0x02A78CCC, 2612, 0);
            spec.Data.FillBlock(0x0294A654, 172, 0);
            spec.Data.FillBlock(0x028C6C6E, 146, 0);
            spec.Data.FillBlock(0x027AAEB8, 348488, 0);
        }

        private void toolStripButton2_Click_3(object sender, EventArgs e)
        {
            // Casts the selection to the JJBA spec and asks it to create free space.
            GameJJBA e_sf2 = (GameJJBA)Globals.SelectedGameSpec;
            e_sf2.CreateFreeSpace();
        }


        #endregion



        private void modificationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the game modification form for the current selection.
            FormCore.LoadShowGameForm(Globals.SelectedGameType, Globals.SelectedProjectType, GameFormType.GameModification);
        }

        private void backgroundSurfaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the background surface form; its menu entry is visible only in testing mode.
            FormCore.LoadShowGameForm(Globals.SelectedGameType, Globals.SelectedProjectType, GameFormType.BGSurface);
        }

        private void baseSpriteTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void btnSpriteModifier_Click(object sender, EventArgs e)
        {
            FormCore.LoadShowGameForm(Globals.SelectedGameType, Globals.SelectedProjectType, GameFormType.SpriteModifier);
        }

        private void btnSpriteInjector_Click(object sender, EventArgs e)
        {
            FormCore.LoadShowGameForm(Globals.SelectedGameType, Globals.SelectedProjectType, GameFormType.SpriteInjector);
        }



        private void dumpTemporarySpaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GameSpec spec = Globals.SelectedGameSpec;
            // The dump size runs from the start of the first temporary space entry to the end of
            // the last, so any gaps between entries are included.
            int size = (int)(spec.RecordMaster.TemporarySpace.SpaceList.Last().End - spec.RecordMaster.TemporarySpace.SpaceList.First().Start);

            // FileMode.Create replaces any earlier dump at the fixed path. The block is read from
            // data address 0x08000000 with the computed size.
            using (BinaryWriter writer = new BinaryWriter(System.IO.File.Open(@"C:\SF3\Scrap\ObreLor\MemoryDump\memdump.dat", FileMode.Create)))
            {
                writer.Write(spec.Data.GetBlock(0x08000000, size));
            }
        }


    }
}
