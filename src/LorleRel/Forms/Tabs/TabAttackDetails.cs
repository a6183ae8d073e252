/*
 * Edits one entry of the unit's attack details group as a grid of field names and hex values.
 * LoadNodeExternal fills the grid for an index, editing a value marks the VerifyHandler pending,
 * and UpdateNode parses every row back into the node. Changing the index spin box reports the new
 * index through PrimaryIndexChanged before reloading the grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObreLor.Controls;
using ObreLor.Forms;
using ObreLor.GameData;
using ObreLor.GameRom;
using ObreLor.UnitData;

namespace LorleRel.Forms
{
    /// <summary>
    /// Attack Details tab: the attack index of the motion and the values of that entry of the
    /// unit's attack details group, which UpdateNode writes back.
    /// </summary>
    public class TabAttackDetails : UserControl
    {
        private DataNode attackNode;
        private VerifyHandler verification = new VerifyHandler();
        /// <summary>
        /// Set while the controls are filled by code, so their change handlers ignore those
        /// updates.
        /// </summary>
        private bool loading;

        private Label lblIndex;
        private NumericUpDown nudAttackIndex;
        private DataGridView dgvValues;

        public event Action<int> PrimaryIndexChanged;

        public ActionDataElement ActiveData { get; set; }

        public GameSpec Spec { get; set; }

        public VerifyHandler Verification { get { return verification; } }

        public TabAttackDetails()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the attack details entry at attackIndex (no values when the group has none there).
        /// </summary>
        public void LoadNodeExternal(int attackIndex)
        {
            PropertyGroup group = ActiveData.Unit.GetPropertyGroup(PropertyType.AttackDetails);

            loading = true;
            verification.SuspendPendingUpdate = true;

            // The maximum is raised to attackIndex when it lies past the group's end, so setting
            // Value cannot throw; e.g. a group of 4 nodes with index 6 gives a maximum of 6.
            nudAttackIndex.Maximum = Math.Max(attackIndex, group == null ? 0 : group.DataNodes.Count - 1);
            nudAttackIndex.Value = attackIndex;

            attackNode = (group != null && attackIndex < group.DataNodes.Count) ? group.GetNode(attackIndex) : null;

            dgvValues.Rows.Clear();
            if (attackNode != null)
            {
                foreach (string field in NodeSpec.GetFieldNames(attackNode.GetNodeType()))
                {
                    // Two hex digits per byte, so a 2-byte field shows as four digits with leading
                    // zeros.
                    int digits = NodeSpec.GetValueSize(attackNode.GetNodeType(), field) * 2;
                    dgvValues.Rows.Add(field, attackNode.GetValue(field).ToString("X" + digits));
                }
            }

            verification.SuspendPendingUpdate = false;
            loading = false;
        }

        public void UpdateNode()
        {
            if (attackNode == null) { return; }

            foreach (DataGridViewRow row in dgvValues.Rows)
            {
                // Column 1 holds only text that passed the hex check in OnValueValidating, so it
                // parses here as base 16.
                attackNode.SetValue((string)row.Cells[0].Value, Convert.ToUInt32((string)row.Cells[1].Value, 16));
            }
        }

        private void OnIndexChanged(object sender, EventArgs e)
        {
            if (loading) { return; }

            int newIndex = (int)nudAttackIndex.Value;
            // Listeners hear of the new index before the grid is reloaded for it.
            if (PrimaryIndexChanged != null)
            {
                PrimaryIndexChanged(newIndex);
            }
            LoadNodeExternal(newIndex);
        }

        private void OnValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (loading) { return; }

            verification.Pending = true;
        }

        /// <summary>
        /// Only hex values are taken.
        /// </summary>
        private void OnValueValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            uint value;
            // Only the value column is checked; a rejected entry keeps the cell in edit mode until
            // it parses.
            if (e.ColumnIndex == 1 && !UInt32.TryParse((string)e.FormattedValue, System.Globalization.NumberStyles.HexNumber, null, out value))
            {
                e.Cancel = true;
            }
        }

        #region Designer Code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblIndex = new Label();
            this.nudAttackIndex = new NumericUpDown();
            this.dgvValues = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.nudAttackIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvValues)).BeginInit();
            this.SuspendLayout();
            // 
            // lblIndex
            // 
            this.lblIndex.AutoSize = true;
            this.lblIndex.Location = new Point(6, 8);
            this.lblIndex.Name = "lblIndex";
            this.lblIndex.Text = "Attack Index";
            // 
            // nudAttackIndex
            // 
            this.nudAttackIndex.Hexadecimal = true;
            this.nudAttackIndex.Location = new Point(120, 6);
            this.nudAttackIndex.Name = "nudAttackIndex";
            this.nudAttackIndex.Size = new Size(80, 20);
            this.nudAttackIndex.TabIndex = 0;
            this.nudAttackIndex.ValueChanged += new EventHandler(this.OnIndexChanged);
            // 
            // dgvValues
            // 
            this.dgvValues.AllowUserToAddRows = false;
            this.dgvValues.AllowUserToDeleteRows = false;
            this.dgvValues.ColumnCount = 2;
            this.dgvValues.Columns[0].Name = "Field";
            this.dgvValues.Columns[0].ReadOnly = true;
            this.dgvValues.Columns[1].Name = "Value";
            this.dgvValues.Location = new Point(9, 34);
            this.dgvValues.Name = "dgvValues";
            this.dgvValues.RowHeadersVisible = false;
            this.dgvValues.Size = new Size(260, 300);
            this.dgvValues.TabIndex = 1;
            this.dgvValues.CellValueChanged += new DataGridViewCellEventHandler(this.OnValueChanged);
            this.dgvValues.CellValidating += new DataGridViewCellValidatingEventHandler(this.OnValueValidating);
            // 
            // TabAttackDetails
            // 
            this.Controls.Add(this.lblIndex);
            this.Controls.Add(this.nudAttackIndex);
            this.Controls.Add(this.dgvValues);
            this.Name = "TabAttackDetails";
            this.Size = new Size(539, 353);
            ((System.ComponentModel.ISupportInitialize)(this.nudAttackIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvValues)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
