using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LorleRel.GameData;
using ObreLor.GameData;
using LorleRel;
using ObreLor.Base;

namespace ObreLor.Forms
{
    public partial class FormNewProject : Form
    {
        /// <summary>
        /// Set only by UpdateSelectedGameType, which btnOK_Click calls before GetRomType reads it.
        /// </summary>
        private GameType gameType;
        private GameSpec newProjectSpec = null;
        /// <summary>
        /// Left as None unless the choose dialog was shown; btnOK_Click uses it to tell "no rom
        /// found" from "user cancelled the choice".
        /// </summary>
        private DialogResult chooseTypeResult = DialogResult.None;
        private RomType foundRomType = RomType.NONE;
        /// <summary>
        /// Opened by VerifyFile and kept open until SaveProject writes it, so the target stays
        /// reserved between validation and save.
        /// </summary>
        private BinaryWriter projectFile = null;

        /// <summary>
        /// Returns the selected game version.
        /// </summary>
        public GameSpec NewSpec
        {
            get { return newProjectSpec; }
        }

        public FormNewProject()
        {
            InitializeComponent();
            this.tbName.Text = "TestProject";
            this.tbSourceDir.Text = "C:\\SF3\\Roms\\jojoban\\";
            this.tbProjectFile.Text = "C:\\SF3\\ObreLor\\Project Test\\TestProject.tc";
            this.rbNewGeneration.Checked = true;
        }

        /// <summary>
        /// Verifies that the project name is valid.
        /// Throws an argument exception if a parameter fails validation. Returns true on Success.
        /// </summary>
        private bool VerifyName(string name)
        {
            // Trimmed only for the checks; callers still use the untrimmed text.
            string nameTrim = name.Trim();
            if (nameTrim.Length == 0)
            {
                throw new System.ArgumentException("Name cannot be blank");
            }

            // The anchors make the whole trimmed name match, so "My Project" or "a-b" fail while
            // "My_Project2" passes.
            Match m = Regex.Match(nameTrim, "^[A-Za-z0-9_]+$");
            if (!m.Success)
            {
                throw new ArgumentException("Name must be alphanumeric, with underscore and no spaces");
            }

            return true;
        }

        /// <summary>
        /// Reads the radio button for the selected game.
        /// </summary>
        private void UpdateSelectedGameType()
        {
            // The checks are not exclusive; if several buttons were checked, the last one tested
            // would win.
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
        /// Verifies that there is a project file selected, and that the file is valid.
        /// Throws an argument exception if a parameter fails validation. Returns true on Success.
        /// </summary>
        private bool VerifyFile()
        {
            if (tbProjectFile.Text.Length == 0)
            {
                throw new System.ArgumentException("Project File must be selected");
            }

            // Release a file left open by an earlier attempt
            if (projectFile != null)
            {
                projectFile.Close();
                projectFile = null;
            }

            try
            {
                // File.Create truncates an existing file, so a failure later in btnOK_Click can
                // leave an empty project file behind.
                projectFile = new BinaryWriter(File.Create(tbProjectFile.Text));
            }
            catch
            {
                // The writer is only assigned when construction succeeds, so this is normally
                // still null here.
                if (projectFile != null)
                {
                    projectFile.Close();
                }
                projectFile = null;
                // Rethrown as ArgumentException so btnOK_Click shows it as a validation message.
                throw new System.ArgumentException("Unable to create project file");
            }

            return true;
        }

        /// <summary>
        /// Verifies the src path.
        /// Throws an argument exception if a parameter fails validation. Returns true on Success.
        /// </summary>
        private bool VerifyPath()
        {
            // Src
            if (this.tbSourceDir.Text.Length == 0)
            {
                throw new System.ArgumentException("Directory cannot be blank");
            }
            if (!System.IO.Directory.Exists(this.tbSourceDir.Text))
            {
                throw new System.ArgumentException("Invalid directory");
            }

            return true;
        }

        /// <summary>
        /// Determines if a valid rom is present in the directory. If both a separated and combined rom are
        /// present, ask the user to select which type.
        /// </summary>
        private RomType GetRomType(string directory)
        {
            // Both layouts are probed so a folder holding both can be offered to the user instead
            // of being picked silently.
            bool foundCombined = false, foundSeparated = false;
            RomType retVal = RomType.NONE;

            switch (gameType)
            {
                case GameType.GameNG:
                    if (GameNG.CheckDirectory(directory, RomType.COMBINED))
                        foundCombined = true;
                    if (GameNG.CheckDirectory(directory, RomType.SEPARATED))
                        foundSeparated = true;
                    break;
                case GameType.Game2I:
                    if (Game2I.CheckDirectory(directory, RomType.COMBINED))
                        foundCombined = true;
                    if (Game2I.CheckDirectory(directory, RomType.SEPARATED))
                        foundSeparated = true;
                    break;
                case GameType.Game3S:
                    if (Game3S.CheckDirectory(directory, RomType.COMBINED))
                        foundCombined = true;
                    if (Game3S.CheckDirectory(directory, RomType.SEPARATED))
                        foundSeparated = true;
                    break;
                case GameType.GameJJBA:
                    if (GameJJBA.CheckDirectory(directory, RomType.COMBINED))
                        foundCombined = true;
                    if (GameJJBA.CheckDirectory(directory, RomType.SEPARATED))
                        foundSeparated = true;
                    break;
                default:
                    throw new System.InvalidOperationException("Invalid Game Type for Rom Check");
            }

            if (foundCombined && foundSeparated)
            {
                ChooseRomType chooseForm = new ChooseRomType();
                this.chooseTypeResult = chooseForm.ShowDialog();
                // On any result other than OK the return stays NONE, and chooseTypeResult tells
                // the caller the user backed out.
                if (this.chooseTypeResult == DialogResult.OK)
                {
                    retVal = chooseForm.SelectedRomType;
                }
            }
            else
            {
                if (foundCombined)
                {
                    retVal = RomType.COMBINED;
                }
                // When only one layout was found, exactly one of these two branches applies.
                if (foundSeparated)
                {
                    retVal = RomType.SEPARATED;
                }
            }

            return retVal;
        }
        
        private void btnSelectDir_Click(object sender, EventArgs e)
        {
            string dir = FH.ShowDirDialog();
            // An empty result from the directory dialog means no choice, so the current path is
            // kept.
            if (dir == string.Empty)
            {
                return;
            }

            this.tbSourceDir.Text = dir;
        }

        private void btnSelProjectFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            string fileName = String.Empty;
            bool defaultIndex = false;

            dialog.Filter = "ObreLor File (*.tc)|*.tc|All files (*.*)|*.*";
            dialog.OverwritePrompt = true;

            // Check to see if the user already typed in a file name
            string fileCheck = Path.GetFileName(tbProjectFile.Text);
            // A typed file name takes priority over one built from the project name.
            if (fileCheck != String.Empty)
            {
                fileName = fileCheck;
            }
            else
            {
                // Check to see if the user has typed in a valid name in the project name tb
                try
                {
                    // VerifyName throws on a bad name; the empty catch lets the dialog open with
                    // no suggested name instead.
                    if (VerifyName(this.tbName.Text) == true)
                    {
                        fileName = tbName.Text;
                        defaultIndex = true;
                    }
                }
                catch
                {
                }
            }

            dialog.FileName = fileName;

            // If using a given filename, don't override the index filter, otherwise the dialog will force .tc
            if ((defaultIndex == false) && (Path.GetExtension(fileName) == "tc"))
            {
                dialog.FilterIndex = 2;
            }

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.tbProjectFile.Text = dialog.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string err = "";
            // The fixed path is read before VerifyPath checks the raw text box, so both must agree
            // on what counts as valid.
            string srcDir = Helper.FixPath(this.tbSourceDir.Text);
            newProjectSpec = null;
            // Must run before GetRomType, which switches on gameType.
            UpdateSelectedGameType();

            try
            {
                // Verify that the name is valid
                VerifyName(tbName.Text);
                // Verify the parameters. This will throw an exception if anthing fails
                VerifyPath();
                // Get the type of rom we'll use as the project base
                this.foundRomType = GetRomType(srcDir);
                // The order matters: the path is checked and ROMs are probed before the project
                // file is created.
                if (this.foundRomType != RomType.NONE)
                {
                    // Verify that the destination file is valid
                    VerifyFile();
                    // Create the new Project
                    newProjectSpec = GameSpec.CreateFromType(gameType, ProjectType.Project);

                    // Load the project rom data
                    newProjectSpec.Data.LoadRomData(srcDir, foundRomType);
                    bool projectLoaded = true;
                    // The new project's rom data is already loaded here, so declining below
                    // discards that work without saving anything.
                    if (Core.IsGameLoaded(gameType, ProjectType.None))
                    {
                        // The user may confirm with OK or decline with Cancel.
                        if (MessageBox.Show("The currently selected game is already loaded and will be closed. Save changes?", "New Project", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            // Close the old game, given that it was verified earlier
                            Core.SaveRom(gameType, ProjectType.Project, true);
                            Core.CloseGame(gameType, ProjectType.Project);
                            projectLoaded = true;
                        }
                        else
                        {
                            projectLoaded = false;
                        }
                    }

                    // When the user declines, the dialog stays open and projectFile stays open for
                    // the next attempt.
                    if (projectLoaded)
                    {
                        // Save the project out
                        this.SaveProject();
                        // Closing here releases the file before the dialog returns; VerifyFile
                        // also closes a leftover writer on retry.
                        projectFile.Close();

                        // Return the new game spec to the main app
                        this.DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    // A NONE result after the user cancelled the choose dialog is a quiet return,
                    // not an error.
                    if ((this.chooseTypeResult == DialogResult.None) || (this.chooseTypeResult == DialogResult.OK))
                    {
                        throw new System.InvalidOperationException("Could not find valid rom in specified directory");
                    }
                }
            }
            catch (System.InvalidOperationException inEx)
            {
                // Only InvalidOperationException and ArgumentException are caught; other
                // exceptions leave this handler.
                err = inEx.Message;
            }
            catch (System.ArgumentException argEx)
            {
                err = argEx.Message;
            }

            if (err != "")
            {
                MessageBox.Show(err, "New Project", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return;
        }

        private void SaveProject()
        {
            // Guide and game data are loaded before the save so they are written to the project
            // file.
            newProjectSpec.LoadGuideData();
            newProjectSpec.Load();

            ProjectHandler.SaveProject(projectFile, newProjectSpec);
            // LoadedPath is set after the save, so it is only set once the write has returned.
            newProjectSpec.LoadedPath = tbProjectFile.Text;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
