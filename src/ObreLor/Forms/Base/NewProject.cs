/*
 * Collects a project name, a rom source directory and a project directory, then builds a GameSpec
 * for the chosen game. The constructor leaves only the Jojo's Bizarre Adventure option enabled, so
 * gameType can only resolve to GameJJBA. On OK, btnOK_Click reads the game type, runs the Verify
 * methods (which throw ArgumentException), asks GetRomType which rom layout the source directory
 * holds, and then loads rom data, closes any copy of the same game that is already loaded, and
 * saves the project through CompleteCreateProject. Validation and detection errors are caught and
 * shown in one message box, and the caller reads NewSpec once DialogResult is OK.
 */
using System;
using System.Windows.Forms;
using ObreLor.GameData;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Text.RegularExpressions;
using System.IO;
using Newtonsoft.Json;
using ObreLor.Project;


namespace ObreLor.Forms.Base
{
    public partial class NewProject : Form
    {
        #region Constructor

        public NewProject()
        {
            InitializeComponent();

            // When Globals.Testing is set, the fields are filled in so OK can be pressed without
            // browsing.
            if (Globals.Testing)
            {
                tbName.Text = "new_project";
                tbSourceDir.Text = @"C:\SF3\Roms\jojoban\";
                tbProjectDir.Text = @"C:\SF3\Scrap\ObreLor\Projects\";
            }

            // rbJojosVenture is also disabled in the designer, and UpdateSelectedGameType has no
            // branch for it.
            rbNewGeneration.Enabled = false;
            rbThirdStrike.Enabled = false;
            rbSecondImpact.Enabled = false;
            rbJojosVenture.Enabled = false;

            rbJojosBizarreAdventure.Enabled = true;
            // Checking this button is what makes UpdateSelectedGameType yield GameJJBA.
            rbJojosBizarreAdventure.Checked = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// UpdateSelectedGameType sets gameType before GetRomType switches on it. chooseTypeResult
        /// records the layout-choice dialog's result and is reset to None on each OK click.
        /// </summary>
        GameType gameType;
        GameSpec newProjectSpec;
        DialogResult chooseTypeResult;

        RomType foundRomType = RomType.NONE;

        /// <summary>
        /// Set to null at the start of each OK click. It is assigned only when a rom layout is
        /// found, so it stays null after a failed detection.
        /// </summary>
        public GameSpec NewSpec { get { return newProjectSpec; } }

        #endregion

        #region Private Methods

        /// <summary>
        /// The method never returns false; it throws instead. The name is trimmed first, so "
        /// my_proj " passes, while "my proj" fails because of the space.
        /// </summary>
        private bool VerifyName(string name)
        {
            string temp = name.Trim();

            if (temp.Length == 0)
            {
                throw new ArgumentException("Name cannot be blank");
            }

            if (!Regex.Match(temp, @"^[A-Za-z0-9_]+$").Success)
            {
                throw new ArgumentException("Name must be alphanumeric, with underscore and no spaces");
            }

            return true;
        }

        /// <summary>
        /// The checks run in order, so a later checked button would win. If none is checked,
        /// gameType keeps its previous value.
        /// </summary>
        private void UpdateSelectedGameType()
        {
            if (rbNewGeneration.Checked)
            {
                gameType = GameType.GameNG;
            }

            if (rbSecondImpact.Checked)
            {
                gameType = GameType.Game2I;
            }

            if (rbThirdStrike.Checked)
            {
                gameType = GameType.Game3S;
            }

            if (rbJojosBizarreAdventure.Checked)
            {
                gameType = GameType.GameJJBA;
            }
        }

        /// <summary>
        /// This checks the project directory and only tests that it exists. It never creates the
        /// directory.
        /// </summary>
        private bool VerifyDirectory()
        {
            if (tbProjectDir.Text.Length == 0)
            {
                throw new ArgumentException("Project Directory must be selected");
            }

            if (!Directory.Exists(tbProjectDir.Text))
            {
                throw new ArgumentException("Unable to create project file");
            }
            return true;
        }

        /// <summary>
        /// This checks the raw source text, not the path that Helper.FixPath produces in
        /// btnOK_Click.
        /// </summary>
        private bool VerifyPath()
        {
            if (tbSourceDir.Text.Length == 0)
            {
                throw new ArgumentException("Directory cannot be blank");
            }

            if (!Directory.Exists(tbSourceDir.Text))
            {
                throw new ArgumentException("Invalid directory");
            }


            return true;
        }

        /// <summary>
        /// Asks the game's class whether the directory holds a combined layout, a separated layout,
        /// or both. If both are found, the user picks one in a dialog. If only one is found, that
        /// one is returned. If neither is found, or the user cancels the dialog, NONE is returned.
        /// </summary>
        private RomType GetRomType(string directory)
        {
            bool comFound, sepFound;

            comFound = false;
            sepFound = false;

            RomType result = RomType.NONE;

            switch (gameType)
            {
                case GameType.GameNG:
                    if (GameNG.CheckDirectory(directory, RomType.COMBINED))
                    {
                        comFound = true;
                    }
                    if (GameNG.CheckDirectory(directory, RomType.SEPARATED))
                    {
                        sepFound = true;
                    }
                    break;

                case GameType.Game2I:
                    if (Game2I.CheckDirectory(directory, RomType.COMBINED))
                    {
                        comFound = true;
                    }
                    if (Game2I.CheckDirectory(directory, RomType.SEPARATED))
                    {
                        sepFound = true;
                    }
                    break;

                case GameType.Game3S:
                    if (Game3S.CheckDirectory(directory, RomType.COMBINED))
                    {
                        comFound = true;
                    }
                    if (Game3S.CheckDirectory(directory, RomType.SEPARATED))
                    {
                        sepFound = true;
                    }
                    break;

                case GameType.GameJJBA:
                    if (GameJJBA.CheckDirectory(directory, RomType.COMBINED))
                    {
                        comFound = true;
                    }
                    if (GameJJBA.CheckDirectory(directory, RomType.SEPARATED))
                    {
                        sepFound = true;
                    }
                    break;

                default:
                    // btnOK_Click catches this exception and shows its message.
                    throw new InvalidOperationException("Invalid Game Type for Rom Check");
            }

            if (comFound && sepFound)
            {
                ChooseRomType dialog = new ChooseRomType();

                // Storing the result lets btnOK_Click tell a cancelled choice apart from a
                // directory with no rom.
                chooseTypeResult = dialog.ShowDialog();

                if (chooseTypeResult == DialogResult.OK)
                {
                    result = dialog.SelectedRomType;
                }
            }
            else
            {
                if (comFound)
                {
                    result = RomType.COMBINED;
                }

                if (sepFound)
                {
                    result = RomType.SEPARATED;
                }
            }

            return result;
        }

        #endregion

        #region Button Handlers

        private void btnSelectDir_Click(object sender, EventArgs e)
        {
            // An empty string from the dialog helper leaves the current source directory
            // unchanged.
            string name = FH.ShowDirDialog("");

            if (name == "")
            {
                return;
            }
            else
            {
                tbSourceDir.Text = name;
            }
        }

        /// <summary>
        /// Opens a folder picker and starts it in the current project directory when that directory
        /// still exists.
        /// </summary>
        private void btnSelProjectFile_Click(object sender, EventArgs e)
        {
            CommonOpenFileDialog Dialog = new CommonOpenFileDialog();
            Dialog.IsFolderPicker = true;

            string currentDir = tbProjectDir.Text;
            if (currentDir != "" && Directory.Exists(currentDir))
            {
                Dialog.InitialDirectory = currentDir;
            }

            if (Dialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                tbProjectDir.Text = Dialog.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string message = "";

            // The fixed path is the one that is probed and loaded. The validation step checks the
            // raw text box contents.
            string sourceDir = Helper.FixPath(tbSourceDir.Text);

            // Both fields are reset so that a spec or dialog result from an earlier attempt cannot
            // carry over into this one.
            newProjectSpec = null;
            chooseTypeResult = DialogResult.None;

            UpdateSelectedGameType();

            try
            {
                VerifyName(tbName.Text);
                VerifyDirectory();
                VerifyPath();

                // Returns NONE both when no rom is found and when the user cancels the layout
                // choice. The check further down uses chooseTypeResult to tell these apart.
                foundRomType = GetRomType(sourceDir);

                if (foundRomType != RomType.NONE)
                {
                    newProjectSpec = GameSpec.CreateFromType(gameType, ProjectType.Project);
                    newProjectSpec.Data.LoadRomData(sourceDir, foundRomType);

                    bool proceed = true;
                    // A game of the same type that is already loaded must be saved or closed
                    // before the new spec replaces it.
                    bool currentLoaded = Core.IsGameLoaded(gameType, ProjectType.Project);

                    if (currentLoaded)
                    {
                        DialogResult promptResult = MessageBox.Show("The currently selected game is already loaded and will be closed. Save changes?", "New Project", MessageBoxButtons.YesNoCancel);

                        // Yes saves then closes, No closes without saving; cancelling or closing
                        // the box some other way stops project creation.
                        if (promptResult == DialogResult.Yes)
                        {
                            Core.SaveRom(gameType, ProjectType.Project, true);
                            Core.CloseGame(gameType, ProjectType.Project);
                            proceed = true;
                        }
                        else if (promptResult == DialogResult.No)
                        {
                            Core.CloseGame(gameType, ProjectType.Project);
                            proceed = true;
                        }
                        else
                        {
                            proceed = false;
                        }
                    }

                    if (proceed)
                    {
                        CompleteCreateProject();
                        // Setting DialogResult closes the modal form and tells the caller to read
                        // NewSpec.
                        this.DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    // If the layout dialog was cancelled, the form returns silently. Otherwise
                    // NONE means no valid rom was found, and an error is shown.
                    if ((chooseTypeResult == DialogResult.None) || (chooseTypeResult == DialogResult.OK))
                    {
                        throw new InvalidOperationException("Could not find valid rom in specified directory");
                    }
                }
            }
            catch (InvalidOperationException ex)
            {
                message = ex.Message;
            }
            catch (ArgumentException ex)
            {
                message = ex.Message;
            }

            // Only failures produce a message, and the form stays open so the user can correct the
            // input.
            if (message != "")
            {
                MessageBox.Show(message, "New Project", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Marks the spec as an initial project load and loads guide data and then the spec itself.
        /// It then sets the name, because SetActiveResource combines it with the project directory;
        /// for example, "new_project" under the project directory gives that directory plus
        /// "new_project". The spec is saved, and LoadedPath is recorded afterwards.
        /// </summary>
        private void CompleteCreateProject()
        {
            newProjectSpec.ProjectInitialLoad = true;

            newProjectSpec.LoadGuideData();
            newProjectSpec.Load();

            newProjectSpec.ProjectName = tbName.Text;

            ProjectHandler.SetActiveResource(newProjectSpec, Path.Combine(tbProjectDir.Text, newProjectSpec.ProjectName));
            ProjectHandler.SaveProject(newProjectSpec);

            newProjectSpec.LoadedPath = tbProjectDir.Text;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the form without building a spec.
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion
    }
}
