using System;
using System.Windows.Forms;
using ObreLor.GameData;

namespace ObreLor.Forms
{
    /// <summary>
    /// Asks which layout to load when a folder holds both the combined and the separated ROM
    /// files.
    /// </summary>
    public partial class ChooseRomType : Form
    {
        public ChooseRomType()
        {
            InitializeComponent();
        }

        public RomType SelectedRomType
        {
            get
            {
                return rbSeparated.Checked ? RomType.SEPARATED : RomType.COMBINED;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
