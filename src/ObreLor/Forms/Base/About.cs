/*
 * Fills the dialog's title, name and version labels from VersionInfo once the designer layout is
 * built; OK closes it with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace ObreLor.Forms.Base
{
    /// <summary>
    /// Shows the application name and version.
    /// </summary>
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();

            this.Text = "About " + VersionInfo.ApplicationName;
            lblName.Text = VersionInfo.ApplicationName;
            lblVersion.Text = "Version " + VersionInfo.VersionDisplay;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
    }
}
