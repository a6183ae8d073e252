/*
 * Lets the user edit ROM loading preferences for four games and saves them to the static Config
 * store. The constructor copies Config values into the controls and then applies the enable rules.
 * The path Select buttons follow the auto-load checkbox, and each Combined/Separated pair is
 * usable only while auto-load is on and its path names an existing directory. The Select and Clear
 * handlers change one read-only path box and recheck only that game's radio pair. Only the OK
 * button writes to Config and saves; Cancel just closes the dialog.
 */
using System;
using System.Windows.Forms;

using ObreLor;

using ObreLor.GameData;

namespace ObreLor.Forms
{
    public partial class FormPreferences : Form
    {
        public FormPreferences()
        {
            InitializeComponent();
            MaximumSize = Size; // stop resize
            MinimumSize = Size; // stop resize

            cbAutoLoad.Checked = Config.AutoLoadRom;
            tbPathNG.Text = Config.RomPathNG;
            tbPath2I.Text = Config.RomPath2I;
            tbPath3S.Text = Config.RomPath3S;
            tbPathJJ.Text = Config.RomPathJJ;

            // This must run after the path boxes are filled, because it checks their text to
            // decide which radio pairs to enable.
            UpdateCheckAutoLoad();

            SetRomTypeOption(rbNGCombined, rbNGSeparated, Config.RomTypeNG);
            SetRomTypeOption(rb2ICombined, rb2ISeparated, Config.RomType2I);
            SetRomTypeOption(rb3SCombined, rb3SSeparated, Config.RomType3S);
            SetRomTypeOption(rbJJCombined, rbJJSeparated, Config.RomTypeJJ);
        }
        /// <summary>
        /// Any value other than SEPARATED, including COMBINED, checks the Combined button, so one
        /// button in each pair is checked after construction.
        /// </summary>
        private void SetRomTypeOption(RadioButton radioCombined, RadioButton radioSeparated, RomType type)
        {
            if (type == RomType.SEPARATED) { radioSeparated.Checked = true; return; }
            radioCombined.Checked = true;
        }
        private void UpdateCheckAutoLoad()
        {
            // these cannot be enabled unless a valid directory is selected
            // this cannot be enabled unless directory selection is checked
            UpdateEnableTypeSelection(tbPathNG, rbNGCombined, rbNGSeparated);
            UpdateEnableTypeSelection(tbPath2I, rb2ICombined, rb2ISeparated);
            UpdateEnableTypeSelection(tbPath3S, rb3SCombined, rb3SSeparated);
            UpdateEnableTypeSelection(tbPathJJ, rbJJCombined, rbJJSeparated);

            // The Select buttons depend only on the checkbox, whatever the paths hold. The Clear
            // buttons are left enabled either way.
            btnSelectNG.Enabled = cbAutoLoad.Checked;
            btnSelect2i.Enabled = cbAutoLoad.Checked;
            btnSelect3s.Enabled = cbAutoLoad.Checked;
            btnSelectJJ.Enabled = cbAutoLoad.Checked;
        }    
        private void UpdateEnableTypeSelection(TextBox textBox, RadioButton rbCombined, RadioButton rbSeparated)
        {
            if (cbAutoLoad.Checked)
            {
                // An empty path fails before the disk is checked. A saved path whose folder no
                // longer exists also leaves the pair disabled.
                rbCombined.Enabled = rbSeparated.Enabled = textBox.Text != "" && System.IO.Directory.Exists(textBox.Text);
                return;
            }
            rbCombined.Enabled = rbSeparated.Enabled = false;
        }
        private void SelectDirectory(TextBox target)
        {
            var dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // If the dialog is cancelled, the box keeps its previous text. If it returns OK,
                // the stored path gets a trailing directory separator.
                target.Text = dialog.SelectedPath;
                target.Text = FH.AppendDirectorySeparator(target.Text);
            }
        }
        private void UpdateConfig()
        {
            Config.AutoLoadRom = cbAutoLoad.Checked;
            // Each game passes setter lambdas, so one helper can write to that game's own pair of
            // Config properties.
            UpdateDirConfig(tbPathNG, rbNGSeparated, rbNGCombined, (x) => Config.RomTypeNG = x, (x) => Config.RomPathNG = x);
            UpdateDirConfig(tbPath2I, rb2ISeparated, rb2ICombined, (x) => Config.RomType2I = x, (x) => Config.RomPath2I = x);
            UpdateDirConfig(tbPath3S, rb3SSeparated, rb3SCombined, (x) => Config.RomType3S = x, (x) => Config.RomPath3S = x);
            UpdateDirConfig(tbPathJJ, rbJJSeparated, rbJJCombined, (x) => Config.RomTypeJJ = x, (x) => Config.RomPathJJ = x);
            // Saving runs once, after all five settings have been written.
            Config.SaveConfig();
        }
        private void UpdateDirConfig(TextBox textBox, RadioButton rbSeparated, RadioButton rbCombined, Action<RomType> updateType, Action<string> updatePath)
        {
            // only set a path if the textBox had a valid one and one was selected
            if (textBox.Text != "" && System.IO.Directory.Exists(textBox.Text))
            {
                // If neither button is checked, the stored type stays as it was, but the path is
                // still written. An empty or missing folder stores an empty path and also leaves
                // the old type unchanged.
                if (rbSeparated.Checked) updateType(RomType.SEPARATED);
                else if (rbCombined.Checked) updateType(RomType.COMBINED);
                updatePath(textBox.Text);
            }
            else updatePath("");
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            UpdateConfig();
            // Setting DialogResult on a modal form closes it and returns this value from
            // ShowDialog.
            DialogResult = DialogResult.OK;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        private void cbAutoLoad_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCheckAutoLoad();
        }
        private void btnSelectNG_Click(object sender, EventArgs e)
        {
            SelectDirectory(tbPathNG);
            // Only this game's pair is rechecked, because only its path could have changed.
            UpdateEnableTypeSelection(tbPathNG, rbNGCombined, rbNGSeparated);
        }
        private void btnSelect2i_Click(object sender, EventArgs e)
        {
            SelectDirectory(tbPath2I);
            UpdateEnableTypeSelection(tbPath2I, rb2ICombined, rb2ISeparated);
        }
        private void btnSelect3s_Click(object sender, EventArgs e)
        {
            SelectDirectory(tbPath3S);
            UpdateEnableTypeSelection(tbPath3S, rb3SCombined, rb3SSeparated);
        }
        private void btnPathNGClear_Click(object sender, EventArgs e)
        {
            tbPathNG.Text = "";
            UpdateEnableTypeSelection(tbPathNG, rbNGCombined, rbNGSeparated);
        }
        private void btnPath2IClear_Click(object sender, EventArgs e)
        {
            tbPath2I.Text = "";
            UpdateEnableTypeSelection(tbPath2I, rb2ICombined, rb2ISeparated);
        }
        private void btnPath3SClear_Click(object sender, EventArgs e)
        {
            tbPath3S.Text = "";
            UpdateEnableTypeSelection(tbPath3S, rb3SCombined, rb3SSeparated);
        }
        private void btnSelectJJ_Click(object sender, EventArgs e)
        {
            SelectDirectory(tbPathJJ);
            UpdateEnableTypeSelection(tbPathJJ, rbJJCombined, rbJJSeparated);
        }
        private void btnPathJJClear_Click(object sender, EventArgs e)
        {
            tbPathJJ.Text = "";
            UpdateEnableTypeSelection(tbPathJJ, rbJJCombined, rbJJSeparated);
        }
    }
}
