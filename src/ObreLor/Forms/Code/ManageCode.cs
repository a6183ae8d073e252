/*
 * Form that walks a chain of selections from the spec's program mod guide: a mod, then a code
 * object in that mod, then a variable of that object, whose reference is shown as text. Each level
 * stores its selected index in a field, and its On*Select method reads that field, fills the next
 * level and sets which controls are enabled. An empty level disables every control below it. The
 * name lists mirror the control items, so control indexes can be turned into the names used for
 * lookups.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ObreLor.GameData;
using ObreLor.User;
using ObreLor.User.Supplement;

namespace ObreLor.Forms.Code
{
    public partial class ManageCode : Form
    {
        /// <summary>
        /// Parallel to lbCodeList.Items, so codeNum indexes both lists.
        /// </summary>
        private List<string> objectNames = new List<string>();

        /// <summary>
        /// Parallel to cbVariable.Items, so variableNum indexes both lists.
        /// </summary>
        private List<string> variableNames = new List<string>();
        private GameSpec     spec;
        private GuideProgramMod gpm;
        private ReferenceGroup  rGroup;
        private bool              preventUpdate = true;
        private ProgramMod        currentProgramMod;
        private ProgramObject     currentProgramObject;
        /// <summary>
        /// Each index is set from its control just before the matching On*Select reads it.
        /// </summary>
        private int               modNum;
        private int               codeNum;
        private int               variableNum;

        public ManageCode(GameSpec spec)
        {
            InitializeComponent();
            this.spec = spec;

            rGroup = (ReferenceGroup)spec.MasterList.GetSupplement("ReferenceGroup");
            gpm    = (GuideProgramMod)spec.GuideMaster.GetGuide("GuideProgramMod");
            string[] names = gpm.GetModNames();
            for (var i = 0; i < names.Length; i++)
            {
                cbModList.Items.Add(names[i]);
            }

            if (cbModList.Items.Count > 0)
            {
                // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so
                // OnModSelect is called by hand below to fill the code list.
                cbModList.SelectedIndex = 0;
                // OnModSelect reads modNum, not the combo, so modNum must match the selection
                // first.
                modNum = 0;
                OnModSelect();

            }
            else
            {
                // With no mods, every control except the labels and menu stays disabled.
                UpdateNoMod();
            }
        }

        private void OnModSelect()
        {
            cbModList.Enabled = true;
            btnAddCode.Enabled = true;
            btnDumpFile.Enabled = false;

            // modNum must be a valid index into ProgramMods.
            currentProgramMod = gpm.ProgramMods[modNum];
            // Items.Clear leaves the list with SelectedIndex -1, so setting it to 0 below is a
            // real change.
            lbCodeList.Items.Clear();

            if (currentProgramMod.ObjectCount > 0)
            {
                lbCodeList.Enabled = true;
                objectNames.Clear();
                objectNames.AddRange(currentProgramMod.GetObjectNames());


                lbCodeList.Items.AddRange(objectNames.ToArray());

                codeNum = 0;
                // Raises SelectedIndexChanged, whose handler runs OnCodeSelect for the first
                // entry.
                lbCodeList.SelectedIndex = 0;
            }
            else
            {
                objectNames.Clear();
                lbCodeList.Enabled = false;
                btnDumpFile.Enabled = false;
                btnUpdateRef.Enabled = false;

                tbName.Enabled = false;
                cbVariable.Enabled = false;
                tbSource.Enabled = false;
            }

        }

        private void OnCodeSelect()
        {
            // The selected object is looked up by name.
            currentProgramObject = currentProgramMod.GetObject(objectNames[codeNum]);

            tbName.Enabled = true;
            tbName.Text = currentProgramObject.Name;
            // Shows the address as eight hex digits, for example 0x1A2B as "00001A2B", only when
            // the object is injected.
            lblInjectLocation.Text = "Inject Location: " + (currentProgramObject.Injected ? currentProgramObject.ProgramData.Address.ToString("X8") : "Not Available");

            cbVariable.Items.Clear();
            variableNames.Clear();
            variableNames.AddRange(currentProgramObject.ProgramData.GetVariableNames());


            if (variableNames.Count > 0)
            {
                cbVariable.Enabled = true;
                tbSource.Enabled = true;
                btnUpdateRef.Enabled = true;

                cbVariable.Items.AddRange(variableNames.ToArray());
                // Only SelectionChangeCommitted is handled, and it fires for user changes, not for
                // code, so OnVariableSelect is called by hand below.
                cbVariable.SelectedIndex = 0;
                variableNum = cbVariable.SelectedIndex;

                OnVariableSelect();
            }
            else
            {
                variableNames.Clear();
                cbVariable.Enabled = false;
                tbSource.Enabled = false;
                btnUpdateRef.Enabled = false;
            }
        }
        private void OnVariableSelect()
        {
            // Shows the reference string when one exists, otherwise a placeholder.
            if (currentProgramObject.ProgramData.HasReference(variableNames[variableNum]))
            {
                UpdateReferenceString();
            }
            else
            {
                tbSource.Text = "No Reference Available";
            }
        }
        private void UpdateNoMod()
        {
            cbModList.Enabled = false;
            lbCodeList.Enabled = false;
            btnAddCode.Enabled = false;
            btnDumpFile.Enabled = false;
            btnUpdateRef.Enabled = false;

            tbName.Enabled = false;
            cbVariable.Enabled = false;
            tbSource.Enabled = false;
        }
        private void UpdateReferenceString()
        {
            tbSource.Text = currentProgramObject.ProgramData.GetReferenceString(variableNames[variableNum]);
        }
        private void btnCreateMod_Click(object sender, System.EventArgs e)
        {
        }

        private void btnAddCode_Click(object sender, System.EventArgs e)
        {
        }
        private void OnSelectCodeChange(object sender, System.EventArgs e)
        {
            codeNum = lbCodeList.SelectedIndex;
            // ListBox reports -1 when nothing is selected, for example while items are cleared,
            // and there is then no name to look up.
            if (codeNum < 0)
                return;
            OnCodeSelect();
        }
        private void OnSelectVariableChangeCommitted(object sender, System.EventArgs e)
        {
            variableNum = cbVariable.SelectedIndex;
            OnVariableSelect();
        }
        private void btnUpdateRef_Click(object sender, System.EventArgs e)
        {
            FormSelectReference form = new FormSelectReference(spec);
            // The reference changes only when the dialog returns OK. The button is enabled only
            // while variables exist, so variableNum is valid here.
            if (form.ShowDialog() == DialogResult.OK)
            {
                currentProgramObject.AddReference(variableNames[variableNum], form.Reference, true);
                // Re-reads the text so the box shows the stored reference.
                UpdateReferenceString();
            }
        }
        private void OnSelectModChangeCommitted(object sender, System.EventArgs e)
        {
            // Runs only for user changes in the combo.
            modNum = cbModList.SelectedIndex;
            OnModSelect();
        }
    }
}
