/*
 * Lets the user pick a parent and child name from the spec's ReferenceGroup supplement and returns
 * them joined as "parent.child" through Reference. The constructor fills the parent combo and
 * selects the first entry. OnSelectParent then reloads the child combo for parentNum. The two
 * change handlers keep parentNum and childNum in step with the combos, and btnSelect_Click reads
 * both.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObreLor.User.Supplement;
using ObreLor.GameData;
using ObreLor.User;

namespace ObreLor.Forms
{
	public partial class FormSelectReference : Form
	{
		private string[] parentNames = null;
		private string[] childNames = null;
		private ReferenceGroup refGroup = null;
		/// <summary>
		/// -1 marks "no parent chosen"; btnSelect_Click treats any negative value as a cancel.
		/// </summary>
		private int parentNum = -1;
		private int childNum = -1;
		private string finalReferenceName = "";

		public string Reference
		{
			get { return finalReferenceName; }
		}

		public FormSelectReference( GameSpec spec )
		{
			InitializeComponent();
			refGroup = (ReferenceGroup)spec.MasterList.GetSupplement( "ReferenceGroup" );
			parentNames = refGroup.GetParentNames();
			// With no parents, the combos stay empty and Select closes the dialog with Cancel.
			if (parentNames.Length == 0)
			{
				MessageBox.Show( "No References Available", "Select Reference", MessageBoxButtons.OK, MessageBoxIcon.Warning );
				DialogResult = DialogResult.Cancel;
				return;
			}

			cbParentName.Items.AddRange(parentNames);
			parentNum = 0;
			cbParentName.SelectedIndex = parentNum;
			OnSelectParent();
		}

		private void OnSelectParent()
		{
			cbChildName.Items.Clear();
			// childNames is replaced here, so childNum always indexes the list for the current
			// parent.
			childNames = refGroup.GetChildNames( parentNames[parentNum] );
			childNum = 0;
			cbChildName.Items.AddRange(childNames);
			cbChildName.SelectedIndex = childNum;
		}

		private void btnSelect_Click(object sender, EventArgs e)
		{
			if (parentNum < 0)
			{
				DialogResult = DialogResult.Cancel;
				return;
			}
			// For parent "Hit" and child "Box" this gives "Hit.Box".
			finalReferenceName = parentNames[parentNum] + "." + childNames[childNum];
			DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void OnChangeParentName(object sender, EventArgs e)
		{
			parentNum = cbParentName.SelectedIndex;
			OnSelectParent();
		}

		private void OnChangeChildCommitted(object sender, EventArgs e)
		{
			childNum = cbChildName.SelectedIndex;
		}
	}
}
