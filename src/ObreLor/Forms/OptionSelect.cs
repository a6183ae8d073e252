/*
 * Runs the main MDI window that opens a game's ROM directory or a saved project, chooses which
 * loaded game the tools act on, and launches workshop forms for that choice. The choice is kept in
 * Globals (SelectedGameType, SelectedProjectType, SelectedGameSpec), and Core tracks which games
 * are loaded. Handlers write the choice and then call UpdateSelectedGame, which refreshes the
 * status strip and the quick toolbar. RomLoad and RomClose both rerun UpdateEnableControls and
 * UpdateSelectedGame, so a change in what is loaded can bring the buttons and status back in line.
 * Menu enable states are worked out each time a drop-down opens, and some toolbar handlers write
 * text files to the working directory or change the selected game's data directly.
 */
namespace ObreLor.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using LorleRel.Data;
    using LorleRel.ErrorHandling;
    using LorleRel.GameData;
    using LorleRel.Records;
    using LorleRel.Sprites;
    using LorleRel.UnitData;
    using ObreLor;
    using ObreLor.Base;
    using ObreLor.Data;
    using ObreLor.Forms.Base;
    using ObreLor.FormsBeta;
    using ObreLor.GameData;
    using ObreLor.Sprites;
    using ObreLor.Sprites.Base;

    /// <summary>
    /// Main window; InitializeComponent sets IsMdiContainer, so forms given MdiParent = this
    /// through LoadForm open inside it, while the test forms near the end open as separate windows.
    /// </summary>
    public class OptionSelect : Form, IGameForm
    {

        private FormLoading loadingForm;
        private Thread loadingThread;
        /// <summary>
        /// These three status items are built in the constructor, not in InitializeComponent, and
        /// are appended after the designer has created statusStripMain.
        /// </summary>
        private ToolStripLabel lblSelectedGame;
        private ToolStripButton btnSelectedGame;
        private ToolStripSeparator statusSeparator;
        private IContainer components;
        private MenuStrip menuStripMain;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStrip toolStripMain;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem moOpen3SDir;
        private ToolStripMenuItem moOpen2IDir;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem menuItemPreferences;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem modifyActionToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem moOpenNGDir;
        private ToolStripButton btnSelectNG;
        private ToolStripButton btnSelect2I;
        private ToolStripButton btnSelect3S;
        private ToolStripMenuItem saveCombinedRomToolStripMenuItem;
        private ToolStripMenuItem saveSplitRomToolStripMenuItem;
        private ToolStripMenuItem viewSpritesToolStripMenuItem;
        private ToolStripMenuItem debuggingToolStripMenuItem;
        private ToolStripMenuItem modifyCharacterPalletToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem projectToolStripMenuItem;
        private ToolStripMenuItem openProjectToolStripMenuItem;
        private ToolStripMenuItem placeholderToolStripMenuItem;
        private ToolStripButton btnSelectProject;
        private ToolStripMenuItem moOpenJOJOBA;
        private ToolStripMenuItem aboutToolStripMenuItem2;
        private ToolStripMenuItem aboutToolStripMenuItem3;
        private ToolStripMenuItem menuItemOpenDebug;
        private ToolStripMenuItem saveCombinedDecryptedToolStripMenuItem;
        private ToolStripButton btnSelectJJBA;
        private ToolStripMenuItem spriteTileTestToolStripMenuItem;
        private StatusStrip statusStripMain;
        private ToolStripMenuItem openTestFormToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripButton btnActionWorkshop;
        private ToolStripButton btnSpriteWorkshop;
        private ToolStripButton btnPalletWorkshop;
        private ToolStripMenuItem modificationsToolStripMenuItem;




        public OptionSelect()
        {
            // Globals.MainForm is assigned before InitializeComponent and Boot.Run, so any code
            // they reach that reads it already sees this window; FormCore.MainForm is only set
            // after Boot.Run returns.
            Globals.MainForm = this;
            this.InitializeComponent();
            Boot.Run();
            FormCore.MainForm = this;


            // The status items must exist before the two refresh calls at the end, because
            // UpdateSelectedGame writes both lblSelectedGame and btnSelectedGame.
            this.lblSelectedGame = new ToolStripLabel();
            this.btnSelectedGame = new ToolStripButton();
            this.statusSeparator = new ToolStripSeparator();

            // The icon button starts at zero size and hidden; UpdateSelectedGame gives it an icon
            // and shows it only once a game is selected.
            btnSelectedGame.Size = new Size(0, 0);
            // This text is replaced at once by UpdateSelectedGame, which writes "No Game Selected"
            // when nothing is selected.
            this.lblSelectedGame.Text = "No Game Open";

            this.statusStripMain.Items.Add(this.btnSelectedGame);
            this.statusStripMain.Items.Add(this.lblSelectedGame);
            this.statusStripMain.Items.Add(this.statusSeparator);


            this.btnSelectedGame.Visible = false;


            this.UpdateEnableControls();
            this.UpdateSelectedGame();
        }

        /// <summary>
        /// Each select button is both visible and enabled only while Core reports that game loaded
        /// as a plain game. For example, with only 3rd Strike loaded, only btnSelect3S shows. The
        /// project button instead asks about GameType.None with ProjectType.Project.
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
        /// Builds the status text from the current selection. For a game spec named X that is a
        /// project it reads "Game Selected: X ( Project )". When SelectedGameType is not None,
        /// SelectedGameSpec is dereferenced, so it must resolve to a spec. The method always ends
        /// by refreshing the quick toolbar.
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
        /// Each workshop button is shown only when FormCore reports that option for the selected
        /// game type; OnOpeningTools uses the same test, so the Tools menu and this toolbar agree.
        /// </summary>
        private void UpdateQuickToolbar()
        {
            btnActionWorkshop.Visible = FormCore.ToolbarOptionExists(Globals.SelectedGameType, QuickToolbarOption.ActionWorkshop);
            btnSpriteWorkshop.Visible = FormCore.ToolbarOptionExists(Globals.SelectedGameType, QuickToolbarOption.SpriteWorkshop);
            btnPalletWorkshop.Visible = FormCore.ToolbarOptionExists(Globals.SelectedGameType, QuickToolbarOption.PalletWorkshop);
        }

        private void menuItemPreferences_Click(object sender, EventArgs e)
        {
            FormPreferences form = new FormPreferences();
            form.ShowDialog();
        }



        private void btnOpenMotion_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When the window is first shown, opens the sprite workshop for whatever selection Globals
        /// holds at that moment, through the same FormCore call as the Sprite Workshop button.
        /// </summary>
        private void OnShown(object sender, EventArgs e)
        {
            FormCore.LoadShowGameForm(Globals.SelectedGameType, Globals.SelectedProjectType, GameFormType.ViewSprites);
        }





        /// <summary>
        /// Opens a background viewer for the fixed NG spec as an MDI child, whatever game is
        /// currently selected.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            this.LoadForm(Globals.GameSpecNG, new FormBackgroundViewer(Globals.GameSpecNG));
        }

        /// <summary>
        /// Opens the sprite workshop for the fixed 2nd Impact spec, independent of the selection.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            this.LoadForm(Globals.GameSpec2I, new FormSpriteWorkshop(Globals.GameSpec2I));
        }

        /// <summary>
        /// Opens a background viewer for the fixed 3rd Strike spec, independent of the selection.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            this.LoadForm(Globals.GameSpec3S, new FormBackgroundViewer(Globals.GameSpec3S));
        }

        /// <summary>
        /// Asks for a directory, builds a spec of the requested type, and checks the directory for
        /// a combined ROM and for separated ROM files. If neither is found it reports and stops. If
        /// both are found the user picks one. The spec, the layout and the directory then go to
        /// Core.StartLoadingForm.
        /// </summary>
        private void BeginLoad(GameType type, ProjectType projectType)
        {
            string Dir = FH.ShowDirDialog(); RomType RomType = RomType.NONE;
            // A blank result means the dialog gave no directory, so nothing is loaded.
            if (string.IsNullOrWhiteSpace(Dir)) { return; }

            // The directory carries a trailing separator into both CheckDirectory calls and into
            // StartLoadingForm.
            Dir += Path.DirectorySeparatorChar;

            GameSpec spec = null;
            bool combinedFile = false;
            bool separatedFiles = false;
            // type must be one of the four game types; any other value leaves spec null and both
            // flags false.
            switch (type)
            {
                case GameType.GameNG:
                    spec = new GameNG(projectType);
                    combinedFile = GameNG.CheckDirectory(Dir, RomType.COMBINED);
                    separatedFiles = GameNG.CheckDirectory(Dir, RomType.SEPARATED);
                    break;
                case GameType.Game2I:
                    spec = new Game2I(projectType);
                    combinedFile = Game2I.CheckDirectory(Dir, RomType.COMBINED);
                    separatedFiles = Game2I.CheckDirectory(Dir, RomType.SEPARATED);
                    break;
                case GameType.Game3S:
                    spec = new Game3S(projectType);
                    combinedFile = Game3S.CheckDirectory(Dir, RomType.COMBINED);
                    separatedFiles = Game3S.CheckDirectory(Dir, RomType.SEPARATED);
                    break;
                case GameType.GameJJBA:
                    spec = new GameJJBA(projectType);
                    combinedFile = GameJJBA.CheckDirectory(Dir, RomType.COMBINED);
                    separatedFiles = GameJJBA.CheckDirectory(Dir, RomType.SEPARATED);
                    break;
            }

            if (!combinedFile && !separatedFiles)
            {
                MessageBox.Show("Cannot Find Valid Roms For " + spec.Name);
                return;
            }

            // Both layouts exist, so ChooseRomType decides; cancelling it returns without loading
            // anything.
            if (combinedFile && separatedFiles)
            {
                ChooseRomType chooser = new ChooseRomType();
                if (chooser.ShowDialog() == DialogResult.OK)
                {
                    RomType = chooser.SelectedRomType;
                }
                else
                {
                    spec = null;
                    return;
                }
            }
            else
            {
                // Here exactly one flag is true, so exactly one assignment takes effect.
                if (combinedFile) { RomType = RomType.COMBINED; }
                if (separatedFiles) { RomType = RomType.SEPARATED; }
            }

            Core.StartLoadingForm(spec, RomType, Dir);
        }

        /// <summary>
        /// Opens a project path chosen by the user; a blank result means no project is loaded.
        /// </summary>
        private void LoadProject()
        {
            string Dir = FH.ShowProjectOpenDialog();
            if (string.IsNullOrWhiteSpace(Dir)) { return; }

            Core.StartLoadProject(Dir);
        }



        /// <summary>
        /// Makes newForm an MDI child of this window, hooks its FormClosed to newForm_FormClosed,
        /// and shows it.
        /// </summary>
        public void LoadForm(GameSpec spec, Form newForm)
        {
            newForm.MdiParent = this;
            newForm.FormClosed += new FormClosedEventHandler(this.newForm_FormClosed);
            newForm.Show();

        }

        protected void newForm_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        public void RomClose(GameType type)
        {
            this.UpdateEnableControls();
            this.UpdateSelectedGame();
        }

        public void RomLoad(GameType type)
        {
            this.UpdateEnableControls();
            this.UpdateSelectedGame();
        }


        /// <summary>
        /// Tests membership only in this form's own Controls collection.
        /// </summary>
        public bool FormLoaded(Form form)
        {
            return this.Controls.Contains(form);
        }
        /// <summary>
        /// Only sets the MDI parent; unlike the other LoadForm overload it neither shows the form
        /// nor hooks FormClosed, so the caller must call Show.
        /// </summary>
        public void LoadForm(Form form)
        {
            form.MdiParent = this;
        }


        /// <summary>
        /// Each Open item is enabled only while its game is not loaded as a game, so the same game
        /// cannot be opened twice. The designer starts these three disabled, and this handler sets
        /// them each time the menu opens. The JoJo item is not touched here.
        /// </summary>
        private void OnOpenDropDownOpening(object sender, EventArgs e)
        {
            this.moOpenNGDir.Enabled = !Core.IsGameLoaded(GameType.GameNG, ProjectType.Game);
            this.moOpen2IDir.Enabled = !Core.IsGameLoaded(GameType.Game2I, ProjectType.Game);
            this.moOpen3SDir.Enabled = !Core.IsGameLoaded(GameType.Game3S, ProjectType.Game);
        }

        private void OnCloseDropDownOpening(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Selecting a game also resets the project type to Game, then refreshes the status strip
        /// and toolbar.
        /// </summary>
        private void OnClickSelectNG(object sender, EventArgs e)
        {
            Globals.SelectedGameType = GameType.GameNG;
            Globals.SelectedProjectType = ProjectType.Game;
            UpdateSelectedGame();
        }
        /// <summary>
        /// Same steps as the NG select button, but for 2nd Impact.
        /// </summary>
        private void OnClickSelect2I(object sender, EventArgs e)
        {
            Globals.SelectedGameType = GameType.Game2I;
            Globals.SelectedProjectType = ProjectType.Game;
            UpdateSelectedGame();
        }
        /// <summary>
        /// 3rd Strike and JJBA also reset the project type to Game, as the NG and 2I buttons do.
        /// </summary>
        private void OnClickSelect3S(object sender, EventArgs e)
        {
            Globals.SelectedGameType = GameType.Game3S;
            Globals.SelectedProjectType = ProjectType.Game;
            UpdateSelectedGame();
        }

        /// <summary>
        /// Opens the action workshop for the current selection.
        /// </summary>
        private void OnOpenModifyAction(object sender, EventArgs e)
        {
            FormCore.LoadShowGameForm(Globals.SelectedGameType, Globals.SelectedProjectType, GameFormType.ModifyAction);
        }


        /// <summary>
        /// Saves the selected game back through Core without asking for a location.
        /// </summary>
        private void OnSave(object sender, EventArgs e)
        {

            Core.SaveRom(Globals.SelectedGameType, Globals.SelectedProjectType, true);
        }

        /// <summary>
        /// Encrypted combined save; it shares SaveAsCombined with the decrypted variant below and
        /// differs only in the flag.
        /// </summary>
        private void OnSaveAsCombined(object sender, EventArgs e)
        {
            SaveAsCombined(true);
        }

        private void OnSaveAsCombinedDecrypted(object sender, EventArgs e)
        {
            SaveAsCombined(false);
        }


        /// <summary>
        /// Asks for a target directory and writes one combined ROM there. A blank result means
        /// nothing is saved. The separator is appended before Core gets the path, in the same way
        /// as in BeginLoad.
        /// </summary>
        private void SaveAsCombined(bool encrypt)
        {
            string dir = FH.ShowDirDialog();
            if (!string.IsNullOrWhiteSpace(dir))
            {
                Core.SaveRom(Globals.SelectedGameType, Globals.SelectedProjectType, RomType.COMBINED, dir + Path.DirectorySeparatorChar, encrypt);
            }
        }
        /// <summary>
        /// Split save always passes true for the final argument, so there is no decrypted split
        /// option.
        /// </summary>
        private void OnSaveAsSplit(object sender, EventArgs e)
        {
            string dir = FH.ShowDirDialog();
            if (!string.IsNullOrWhiteSpace(dir))
            {
                Core.SaveRom(Globals.SelectedGameType, Globals.SelectedProjectType, RomType.SEPARATED, dir + Path.DirectorySeparatorChar, true);
            }
        }

        /// <summary>
        /// Closes the selected game in Core and then forces a full garbage collection straight
        /// after it is released.
        /// </summary>
        private void OnClose(object sender, EventArgs e)
        {
            Core.CloseGame(Globals.SelectedGameType, Globals.SelectedProjectType);
            GC.Collect();
        }

        /// <summary>
        /// Close, Save and Save As are enabled only when a game is selected. For a project, Save As
        /// is renamed Export and the placeholder item, captioned "Save &amp;As", is shown. For a
        /// game the caption is restored. For ProjectType.None the caption keeps whatever it was
        /// last set to.
        /// </summary>
        private void OnFileDropDownOpening(object sender, EventArgs e)
        {
            this.closeToolStripMenuItem.Enabled = Globals.SelectedGameType != GameType.None;
            this.saveToolStripMenuItem.Enabled = Globals.SelectedGameType != GameType.None;
            this.saveAsToolStripMenuItem.Enabled = Globals.SelectedGameType != GameType.None;

            switch (Globals.SelectedProjectType)
            {
                case ProjectType.Project:
                    this.saveAsToolStripMenuItem.Text = "E&xport";
                    this.placeholderToolStripMenuItem.Visible = true;
                    break;
                case ProjectType.Game:
                    this.saveAsToolStripMenuItem.Text = "Save &As";
                    this.placeholderToolStripMenuItem.Visible = false;
                    break;
                case ProjectType.None:
                    this.placeholderToolStripMenuItem.Visible = false;
                    break;
            }

        }

        /// <summary>
        /// Closing the main window ends the form's message loop.
        /// </summary>
        private void OnClickExit(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Enables the Tools entries with the same per-game test as UpdateQuickToolbar; the
        /// Modifications entry is left as it is.
        /// </summary>
        private void OnOpeningTools(object sender, EventArgs e)
        {
            modifyActionToolStripMenuItem.Enabled = FormCore.ToolbarOptionExists(Globals.SelectedGameType, QuickToolbarOption.ActionWorkshop);
            viewSpritesToolStripMenuItem.Enabled = FormCore.ToolbarOptionExists(Globals.SelectedGameType, QuickToolbarOption.SpriteWorkshop);
            modifyCharacterPalletToolStripMenuItem.Enabled = FormCore.ToolbarOptionExists(Globals.SelectedGameType, QuickToolbarOption.PalletWorkshop);
        }

        private void viewSpritesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormCore.LoadShowGameForm(Globals.SelectedGameType, Globals.SelectedProjectType, GameFormType.ViewSprites);
        }

        /// <summary>
        /// Writes motionstuff.txt in the working directory. For each index 0 to 4095 it looks up
        /// the address that holds a sprite address and reads 16 bits there. The dictionary is keyed
        /// by that holding address, so only the first read per location is kept, but equal values
        /// from different locations all stay. The values are sorted and written one per line as
        /// four hex digits; for example 0x1A2 becomes "01A2".
        /// </summary>
        private void toolStripButton1_Click_1(object sender, EventArgs e)
        {
            var spec = Globals.SelectedGameSpec;
            Dictionary<uint, uint> motionStuff = new Dictionary<uint, uint>();
            using (TextWriter tw = File.CreateText("motionstuff.txt"))
            {
                for (int i = 0; i < 4096; i++)
                {
                    uint address_address = spec.ParamSprite.GetSpriteAddressAddress(i);
                    uint address = spec.Data.Get16(address_address);
                    if (!motionStuff.ContainsKey(address_address))
                    {
                        motionStuff[address_address] = address;
                    }
                }
                uint[] values = motionStuff.Values.ToArray();
                Array.Sort(values);
                Array.ForEach(values, (x) => tw.WriteLine(x.ToString("X4")));
            }
        }

        /// <summary>
        /// Computes maximum indexes and then a summary for the selected spec, in that order.
        /// </summary>
        private void toolStripButton1_Click_2(object sender, EventArgs e)
        {

            LorleRel.PropertyMaxGet.GetMaxIndexesSF(Globals.SelectedGameSpec);
            LorleRel.PropertyMaxGet.GetSummary(Globals.SelectedGameSpec);
        }

        /// <summary>
        /// Starts the directory-based load of 3rd Strike as a plain game.
        /// </summary>
        private void MenuOpen3S(object sender, EventArgs e)
        {
            BeginLoad(GameType.Game3S, ProjectType.Game);
        }

        /// <summary>
        /// Starts the directory-based load of 2nd Impact as a plain game.
        /// </summary>
        private void moOpen2IDir_Click(object sender, EventArgs e)
        {
            BeginLoad(GameType.Game2I, ProjectType.Game);
        }

        /// <summary>
        /// Starts the directory-based load of New Generation as a plain game.
        /// </summary>
        private void moOpenNGDir_Click(object sender, EventArgs e)
        {
            BeginLoad(GameType.GameNG, ProjectType.Game);
        }

        private void debuggingToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the debugging form for the current selection.
        /// </summary>
        private void menuItemOpenDebug_Click(object sender, EventArgs e)
        {
            FormCore.LoadShowGameForm(Globals.SelectedGameType, Globals.SelectedProjectType, GameFormType.Debugging);
        }

        private void toolStripButton2_Click_1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the pallet workshop for the current selection.
        /// </summary>
        private void modifyCharacterPalletToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormCore.LoadShowGameForm(Globals.SelectedGameType, Globals.SelectedProjectType, GameFormType.ModifyCharacterPallet);
        }
        /// <summary>
        /// Removes sprites 0 to 1535 from the selected spec. It then consolidates the user and
        /// program record spaces, so consolidation works on the space the removals freed, and
        /// finally signals RecordSpaceGroup that the operation is complete.
        /// </summary>
        private void toolStripButton2_Click_2(object sender, EventArgs e)
        {
            for (int i = 0; i < 1536; i++)
            {
                SpriteHandler.RemoveSprite(Globals.SelectedGameSpec, i);
            }
            Globals.SelectedGameSpec.RecordMaster.UserSpace.ConsolidateEachSpace();
            Globals.SelectedGameSpec.RecordMaster.ProgramSpace.ConsolidateEachSpace();
            RecordSpaceGroup.OperationComplete(Globals.SelectedGameSpec);

        }

        /// <summary>
        /// Opens the code manager form for the current selection.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            FormCore.LoadShowGameForm(Globals.SelectedGameType, Globals.SelectedProjectType, GameFormType.ManageCode);
        }

        private void toolStripButton3_Click_1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On OK, registers the new spec with Globals, selects its type and calls RomLoad to
        /// refresh the select buttons and status. SelectedProjectType is not changed here.
        /// </summary>
        private void projectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormNewProject form = new FormNewProject();
            if (form.ShowDialog() == DialogResult.OK)
            {
                Globals.SetGameSpec(form.NewSpec);
                Globals.SelectedGameType = form.NewSpec.Type;
                RomLoad(form.NewSpec.Type);
            }
        }

        /// <summary>
        /// Goes through LoadProject, so a cancelled dialog does nothing.
        /// </summary>
        private void openProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadProject();
        }

        /// <summary>
        /// Selects the open project: the game type is taken from Globals.ProjectSpec and the
        /// project type is set to Project.
        /// </summary>
        private void btnSelectProject_Click(object sender, EventArgs e)
        {
            Globals.SelectedGameType = Globals.ProjectSpec.Type;
            Globals.SelectedProjectType = ProjectType.Project;
            UpdateSelectedGame();
        }
        /// <summary>
        /// Writes jojo_stuff.txt as a C#-style list initializer with one uint array per unit. For
        /// each unit it reads ActionGroups under keys 0, 1, 2 and so on, stopping at the first
        /// missing key or zero address. A unit with groups at 0x00012340 and 0x00012380 gives "new
        /// uint[]{0x00012340,0x00012380},". The cast requires the selection to be a GameJJBA, and
        /// key 0 is read without a ContainsKey check.
        /// </summary>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            TextWriter tw = File.CreateText("jojo_stuff.txt");
            var addresses = new List<List<uint>>();
            GameJJBA spec = (GameJJBA)Globals.SelectedGameSpec;
            int max = spec.UnitSpecJJ.TotalUnitCount;
            tw.WriteLine("List<uint[]> ActionAddresses = New List<uint[]>()");
            tw.WriteLine("{");
            for (int i = 0; i < max; i++)
            {
                int count = 0;

                string ret = "";
                uint action_address = spec.UnitSet[i].ActionGroups[(LorleRel.UnitData.ActionType)count].Address;
                while (action_address != 0)
                {
                    if (count >= 1)
                    {
                        ret += ",";
                    }
                    ret += string.Format("0x{0:X8}", action_address);
                    count++;
                    if (!spec.UnitSet[i].ActionGroups.ContainsKey((LorleRel.UnitData.ActionType)count))
                    {
                        action_address = 0;
                    }
                    else
                    {
                        action_address = spec.UnitSet[i].ActionGroups[(LorleRel.UnitData.ActionType)count].Address;
                    }
                }

                tw.WriteLine("\tnew uint[]{" + ret + "},");
            }
            tw.WriteLine("};");
            tw.Close();
        }

        /// <summary>
        /// Starts the directory-based load of the JoJo game as a plain game.
        /// </summary>
        private void moOpenJOJOBA_Click(object sender, EventArgs e)
        {
            this.BeginLoad(GameType.GameJJBA, ProjectType.Game);
        }

        private void aboutToolStripMenuItem2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the About box modally.
        /// </summary>
        private void aboutToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            FormAbout form = new FormAbout();
            form.ShowDialog();
        }

        private void saveAsToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This item only appears for projects (see OnFileDropDownOpening) and saves the project to
        /// a new file.
        /// </summary>
        private void placeholderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveProjectAs();
        }

        /// <summary>
        /// Asks for a .tc file, with overwrite confirmation. On OK it saves the selected spec there
        /// through ProjectHandler and records that file as the spec's LoadedPath.
        /// </summary>
        private void SaveProjectAs()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            string defpath = Globals.SelectedGameSpec.LoadedPath;
            dialog.Filter = "ObreLor File (*.tc)|*.tc|All files (*.*)|*.*";
            dialog.OverwritePrompt = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                ProjectHandler.SaveProject(dialog.FileName, Globals.SelectedGameSpec);
                Globals.SelectedGameSpec.LoadedPath = dialog.FileName;
            }
        }

        /// <summary>
        /// The three quick toolbar buttons open the same forms as the matching Tools menu entries.
        /// </summary>
        private void btnActionWorkshop_Click(object sender, EventArgs e)
        {
            FormCore.LoadShowGameForm(Globals.SelectedGameType, Globals.SelectedProjectType, GameFormType.ModifyAction);
        }

        private void btnSpriteWorkshop_Click(object sender, EventArgs e)
        {
            FormCore.LoadShowGameForm(Globals.SelectedGameType, Globals.SelectedProjectType, GameFormType.ViewSprites);
        }

        private void btnPalletWorkshop_Click(object sender, EventArgs e)
        {
            FormCore.LoadShowGameForm(Globals.SelectedGameType, Globals.SelectedProjectType, GameFormType.ModifyCharacterPallet);
        }

        /// <summary>
        /// Selects the JoJo game as a plain game and refreshes.
        /// </summary>
        private void btnSelectJJBA_Click(object sender, EventArgs e)
        {
            Globals.SelectedGameType = GameType.GameJJBA;
            Globals.SelectedProjectType = ProjectType.Game;
            UpdateSelectedGame();
        }

        /// <summary>
        /// Opens the tile test as a window owned by this form, not as an MDI child.
        /// </summary>
        private void spriteTileTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TestImageSelector form = new TestImageSelector(Globals.SelectedGameSpec, null);
            form.Show(this);
        }

        /// <summary>
        /// Opens the test form as a separate, unowned window for the selected spec.
        /// </summary>
        private void openTestFormToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormTesting form = new FormTesting(Globals.SelectedGameSpec);
            form.Show();
        }

        private void OptionSelect_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Works on the selection as a GameJJBA; with any other spec the as-cast gives null, and
        /// the first member access throws. It zeroes five fixed address ranges of spec.Data in turn
        /// with FillBlock.
        /// </summary>
        private void toolStripButton1_Click_3(object sender, EventArgs e)
        {
            var spec = Globals.SelectedGameSpec as GameJJBA;
            var char_elem_f = spec.SpriteGroups[0].GetSprite(0);
            spec.Data.FillBlock(0x2A86B92, 0xFE6E, 0);
            spec.Data.FillBlock(0x2A78CCC, 0xA34, 0);
            spec.Data.FillBlock(0x294A654, 0xAC, 0);
            spec.Data.FillBlock(0x28C6C6E, 0x92, 0);
            spec.Data.FillBlock(0x27AAEB8, 0x55148, 0);
        }

        /// <summary>
        /// Casts the selection to GameJJBA, which throws for any other game, and asks it to create
        /// free space.
        /// </summary>
        private void toolStripButton2_Click_3(object sender, EventArgs e)
        {
            ((GameJJBA)Globals.SelectedGameSpec).CreateFreeSpace();
        }

        /// <summary>
        /// Opens the game modification form for the current selection.
        /// </summary>
        private void modificationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormCore.LoadShowGameForm(Globals.SelectedGameType, Globals.SelectedProjectType, GameFormType.GameModification);
        }


        /// <summary>
        /// components is disposed only on explicit disposal, never from a finalizer, and then base
        /// cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menus, the two toolbars and the status strip, wires every handler and makes
        /// the window an MDI container. Layout is suspended while items are added and resumed at
        /// the end. The 3rd Strike, 2nd Impact and New Generation Open items start disabled until
        /// the Open menu is first opened.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OptionSelect));
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moOpen3SDir = new System.Windows.Forms.ToolStripMenuItem();
            this.moOpen2IDir = new System.Windows.Forms.ToolStripMenuItem();
            this.moOpenNGDir = new System.Windows.Forms.ToolStripMenuItem();
            this.moOpenJOJOBA = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.placeholderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveCombinedRomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSplitRomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveCombinedDecryptedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemPreferences = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modifyActionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSpritesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modifyCharacterPalletToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modificationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debuggingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemOpenDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.spriteTileTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openTestFormToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.btnSelectNG = new System.Windows.Forms.ToolStripButton();
            this.btnSelect2I = new System.Windows.Forms.ToolStripButton();
            this.btnSelect3S = new System.Windows.Forms.ToolStripButton();
            this.btnSelectJJBA = new System.Windows.Forms.ToolStripButton();
            this.btnSelectProject = new System.Windows.Forms.ToolStripButton();
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnActionWorkshop = new System.Windows.Forms.ToolStripButton();
            this.btnSpriteWorkshop = new System.Windows.Forms.ToolStripButton();
            this.btnPalletWorkshop = new System.Windows.Forms.ToolStripButton();
            this.menuStripMain.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.debuggingToolStripMenuItem,
            this.aboutToolStripMenuItem2});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(1129, 24);
            this.menuStripMain.TabIndex = 1;
            this.menuStripMain.Text = "ObreLor 0.01";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.toolStripSeparator1,
            this.closeToolStripMenuItem,
            this.toolStripSeparator3,
            this.saveToolStripMenuItem,
            this.placeholderToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.OnFileDropDownOpening);
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.projectToolStripMenuItem});
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.newToolStripMenuItem.Text = "New";
            // 
            // projectToolStripMenuItem
            // 
            this.projectToolStripMenuItem.Name = "projectToolStripMenuItem";
            this.projectToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.projectToolStripMenuItem.Text = "&Project";
            this.projectToolStripMenuItem.Click += new System.EventHandler(this.projectToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openProjectToolStripMenuItem,
            this.moOpen3SDir,
            this.moOpen2IDir,
            this.moOpenNGDir,
            this.moOpenJOJOBA});
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.openToolStripMenuItem.Text = "&Open";
            this.openToolStripMenuItem.DropDownOpening += new System.EventHandler(this.OnOpenDropDownOpening);
            // 
            // openProjectToolStripMenuItem
            // 
            this.openProjectToolStripMenuItem.Name = "openProjectToolStripMenuItem";
            this.openProjectToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.openProjectToolStripMenuItem.Text = "Open Project";
            this.openProjectToolStripMenuItem.Click += new System.EventHandler(this.openProjectToolStripMenuItem_Click);
            // 
            // moOpen3SDir
            // 
            this.moOpen3SDir.Enabled = false;
            this.moOpen3SDir.Name = "moOpen3SDir";
            this.moOpen3SDir.Size = new System.Drawing.Size(231, 22);
            this.moOpen3SDir.Text = "Open 3rd Strike";
            this.moOpen3SDir.Click += new System.EventHandler(this.MenuOpen3S);
            // 
            // moOpen2IDir
            // 
            this.moOpen2IDir.Enabled = false;
            this.moOpen2IDir.Name = "moOpen2IDir";
            this.moOpen2IDir.Size = new System.Drawing.Size(231, 22);
            this.moOpen2IDir.Text = "Open 2nd Impact";
            this.moOpen2IDir.Click += new System.EventHandler(this.moOpen2IDir_Click);
            // 
            // moOpenNGDir
            // 
            this.moOpenNGDir.Enabled = false;
            this.moOpenNGDir.Name = "moOpenNGDir";
            this.moOpenNGDir.Size = new System.Drawing.Size(231, 22);
            this.moOpenNGDir.Text = "Open New Generation";
            this.moOpenNGDir.Click += new System.EventHandler(this.moOpenNGDir_Click);
            // 
            // moOpenJOJOBA
            // 
            this.moOpenJOJOBA.Name = "moOpenJOJOBA";
            this.moOpenJOJOBA.Size = new System.Drawing.Size(231, 22);
            this.moOpenJOJOBA.Text = "Open Jojo\'s Bizarre Adventure";
            this.moOpenJOJOBA.Click += new System.EventHandler(this.moOpenJOJOBA_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(111, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.closeToolStripMenuItem.Text = "&Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.OnClose);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(111, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.OnSave);
            // 
            // placeholderToolStripMenuItem
            // 
            this.placeholderToolStripMenuItem.Name = "placeholderToolStripMenuItem";
            this.placeholderToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.placeholderToolStripMenuItem.Text = "Save &As";
            this.placeholderToolStripMenuItem.Click += new System.EventHandler(this.placeholderToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveCombinedRomToolStripMenuItem,
            this.saveSplitRomToolStripMenuItem,
            this.saveCombinedDecryptedToolStripMenuItem});
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.saveAsToolStripMenuItem.Text = "Save &As";
            this.saveAsToolStripMenuItem.DropDownOpening += new System.EventHandler(this.saveAsToolStripMenuItem_DropDownOpening);
            // 
            // saveCombinedRomToolStripMenuItem
            // 
            this.saveCombinedRomToolStripMenuItem.Name = "saveCombinedRomToolStripMenuItem";
            this.saveCombinedRomToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.saveCombinedRomToolStripMenuItem.Text = "&Combined Rom";
            this.saveCombinedRomToolStripMenuItem.Click += new System.EventHandler(this.OnSaveAsCombined);
            // 
            // saveSplitRomToolStripMenuItem
            // 
            this.saveSplitRomToolStripMenuItem.Name = "saveSplitRomToolStripMenuItem";
            this.saveSplitRomToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.saveSplitRomToolStripMenuItem.Text = "&Split Rom";
            this.saveSplitRomToolStripMenuItem.Click += new System.EventHandler(this.OnSaveAsSplit);
            // 
            // saveCombinedDecryptedToolStripMenuItem
            // 
            this.saveCombinedDecryptedToolStripMenuItem.Name = "saveCombinedDecryptedToolStripMenuItem";
            this.saveCombinedDecryptedToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.saveCombinedDecryptedToolStripMenuItem.Text = "Combined Rom ( &Decrypted )";
            this.saveCombinedDecryptedToolStripMenuItem.Click += new System.EventHandler(this.OnSaveAsCombinedDecrypted);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(111, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.OnClickExit);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemPreferences});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // menuItemPreferences
            // 
            this.menuItemPreferences.Name = "menuItemPreferences";
            this.menuItemPreferences.Size = new System.Drawing.Size(135, 22);
            this.menuItemPreferences.Text = "&Preferences";
            this.menuItemPreferences.Click += new System.EventHandler(this.menuItemPreferences_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.modifyActionToolStripMenuItem,
            this.viewSpritesToolStripMenuItem,
            this.modifyCharacterPalletToolStripMenuItem,
            this.modificationsToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            this.toolsToolStripMenuItem.DropDownOpening += new System.EventHandler(this.OnOpeningTools);
            // 
            // modifyActionToolStripMenuItem
            // 
            this.modifyActionToolStripMenuItem.Name = "modifyActionToolStripMenuItem";
            this.modifyActionToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.modifyActionToolStripMenuItem.Text = "&Action Workshop";
            this.modifyActionToolStripMenuItem.Click += new System.EventHandler(this.OnOpenModifyAction);
            // 
            // viewSpritesToolStripMenuItem
            // 
            this.viewSpritesToolStripMenuItem.Name = "viewSpritesToolStripMenuItem";
            this.viewSpritesToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.viewSpritesToolStripMenuItem.Text = "&Sprite Workshop";
            this.viewSpritesToolStripMenuItem.Click += new System.EventHandler(this.viewSpritesToolStripMenuItem_Click);
            // 
            // modifyCharacterPalletToolStripMenuItem
            // 
            this.modifyCharacterPalletToolStripMenuItem.Name = "modifyCharacterPalletToolStripMenuItem";
            this.modifyCharacterPalletToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.modifyCharacterPalletToolStripMenuItem.Text = "&Pallet Workshop";
            this.modifyCharacterPalletToolStripMenuItem.Click += new System.EventHandler(this.modifyCharacterPalletToolStripMenuItem_Click);
            // 
            // modificationsToolStripMenuItem
            // 
            this.modificationsToolStripMenuItem.Name = "modificationsToolStripMenuItem";
            this.modificationsToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.modificationsToolStripMenuItem.Text = "&Modifications";
            this.modificationsToolStripMenuItem.Click += new System.EventHandler(this.modificationsToolStripMenuItem_Click);
            // 
            // debuggingToolStripMenuItem
            // 
            this.debuggingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemOpenDebug,
            this.spriteTileTestToolStripMenuItem,
            this.openTestFormToolStripMenuItem});
            this.debuggingToolStripMenuItem.Name = "debuggingToolStripMenuItem";
            this.debuggingToolStripMenuItem.Size = new System.Drawing.Size(78, 20);
            this.debuggingToolStripMenuItem.Text = "&Debugging";
            this.debuggingToolStripMenuItem.Click += new System.EventHandler(this.debuggingToolStripMenuItem_Click);
            // 
            // menuItemOpenDebug
            // 
            this.menuItemOpenDebug.Name = "menuItemOpenDebug";
            this.menuItemOpenDebug.Size = new System.Drawing.Size(175, 22);
            this.menuItemOpenDebug.Text = "&Open Debug Menu";
            this.menuItemOpenDebug.Click += new System.EventHandler(this.menuItemOpenDebug_Click);
            // 
            // spriteTileTestToolStripMenuItem
            // 
            this.spriteTileTestToolStripMenuItem.Name = "spriteTileTestToolStripMenuItem";
            this.spriteTileTestToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.spriteTileTestToolStripMenuItem.Text = "SpriteTileTest";
            this.spriteTileTestToolStripMenuItem.Click += new System.EventHandler(this.spriteTileTestToolStripMenuItem_Click);
            // 
            // openTestFormToolStripMenuItem
            // 
            this.openTestFormToolStripMenuItem.Name = "openTestFormToolStripMenuItem";
            this.openTestFormToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.openTestFormToolStripMenuItem.Text = "Open Test Form";
            this.openTestFormToolStripMenuItem.Click += new System.EventHandler(this.openTestFormToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem2
            // 
            this.aboutToolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem3});
            this.aboutToolStripMenuItem2.Name = "aboutToolStripMenuItem2";
            this.aboutToolStripMenuItem2.Size = new System.Drawing.Size(44, 20);
            this.aboutToolStripMenuItem2.Text = "&Help";
            this.aboutToolStripMenuItem2.Click += new System.EventHandler(this.aboutToolStripMenuItem2_Click);
            // 
            // aboutToolStripMenuItem3
            // 
            this.aboutToolStripMenuItem3.Name = "aboutToolStripMenuItem3";
            this.aboutToolStripMenuItem3.Size = new System.Drawing.Size(107, 22);
            this.aboutToolStripMenuItem3.Text = "&About";
            this.aboutToolStripMenuItem3.Click += new System.EventHandler(this.aboutToolStripMenuItem3_Click);
            // 
            // toolStripMain
            // 
            this.toolStripMain.AutoSize = false;
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSelectNG,
            this.btnSelect2I,
            this.btnSelect3S,
            this.btnSelectJJBA,
            this.btnSelectProject});
            this.toolStripMain.Location = new System.Drawing.Point(0, 24);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(1129, 32);
            this.toolStripMain.TabIndex = 3;
            this.toolStripMain.Text = "toolStrip1";
            // 
            // btnSelectNG
            // 
            this.btnSelectNG.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSelectNG.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelectNG.Name = "btnSelectNG";
            this.btnSelectNG.Size = new System.Drawing.Size(96, 29);
            this.btnSelectNG.Text = "New Generation";
            this.btnSelectNG.Click += new System.EventHandler(this.OnClickSelectNG);
            // 
            // btnSelect2I
            // 
            this.btnSelect2I.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSelect2I.Image = global::ObreLor.Properties.Resources.II;
            this.btnSelect2I.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelect2I.Name = "btnSelect2I";
            this.btnSelect2I.Size = new System.Drawing.Size(71, 29);
            this.btnSelect2I.Text = "2nd Impact";
            this.btnSelect2I.Click += new System.EventHandler(this.OnClickSelect2I);
            // 
            // btnSelect3S
            // 
            this.btnSelect3S.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelect3S.Name = "btnSelect3S";
            this.btnSelect3S.Size = new System.Drawing.Size(60, 29);
            this.btnSelect3S.Text = "3rd Strike";
            this.btnSelect3S.Click += new System.EventHandler(this.OnClickSelect3S);
            // 
            // btnSelectJJBA
            // 
            this.btnSelectJJBA.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSelectJJBA.Image = global::ObreLor.Properties.Resources.j;
            this.btnSelectJJBA.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelectJJBA.Name = "btnSelectJJBA";
            this.btnSelectJJBA.Size = new System.Drawing.Size(136, 29);
            this.btnSelectJJBA.Text = "Jojo\'s Bizarre Adventure";
            this.btnSelectJJBA.Click += new System.EventHandler(this.btnSelectJJBA_Click);
            // 
            // btnSelectProject
            // 
            this.btnSelectProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSelectProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelectProject.Name = "btnSelectProject";
            this.btnSelectProject.Size = new System.Drawing.Size(48, 29);
            this.btnSelectProject.Text = "Project";
            this.btnSelectProject.Click += new System.EventHandler(this.btnSelectProject_Click);
            // 
            // statusStripMain
            // 
            this.statusStripMain.Location = new System.Drawing.Point(0, 519);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStripMain.Size = new System.Drawing.Size(1129, 22);
            this.statusStripMain.TabIndex = 6;
            this.statusStripMain.Text = "statusStrip1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnActionWorkshop,
            this.btnSpriteWorkshop,
            this.btnPalletWorkshop});
            this.toolStrip1.Location = new System.Drawing.Point(0, 56);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(1129, 25);
            this.toolStrip1.TabIndex = 8;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnActionWorkshop
            // 
            this.btnActionWorkshop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnActionWorkshop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnActionWorkshop.Name = "btnActionWorkshop";
            this.btnActionWorkshop.Size = new System.Drawing.Size(103, 22);
            this.btnActionWorkshop.Text = "Action Workshop";
            this.btnActionWorkshop.Click += new System.EventHandler(this.btnActionWorkshop_Click);
            // 
            // btnSpriteWorkshop
            // 
            this.btnSpriteWorkshop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSpriteWorkshop.Image = ((System.Drawing.Image)(resources.GetObject("btnSpriteWorkshop.Image")));
            this.btnSpriteWorkshop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSpriteWorkshop.Name = "btnSpriteWorkshop";
            this.btnSpriteWorkshop.Size = new System.Drawing.Size(98, 22);
            this.btnSpriteWorkshop.Text = "Sprite Workshop";
            this.btnSpriteWorkshop.Click += new System.EventHandler(this.btnSpriteWorkshop_Click);
            // 
            // btnPalletWorkshop
            // 
            this.btnPalletWorkshop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPalletWorkshop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPalletWorkshop.Name = "btnPalletWorkshop";
            this.btnPalletWorkshop.Size = new System.Drawing.Size(97, 22);
            this.btnPalletWorkshop.Text = "Pallet Workshop";
            this.btnPalletWorkshop.Click += new System.EventHandler(this.btnPalletWorkshop_Click);
            // 
            // OptionSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1129, 541);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.menuStripMain);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "OptionSelect";
            this.Text = "ObreLor 0.03";
            this.Load += new System.EventHandler(this.OptionSelect_Load);
            this.Shown += new System.EventHandler(this.OnShown);
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
