/*
 * Displays the address, node count and byte length of the active action, and tells listeners when
 * the length differs between two loads. AutoLoadNode is the single entry point and remembers the
 * last length shown for that comparison.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObreLor.Controls;
using ObreLor.GameData;
using ObreLor.UnitData;

namespace LorleRel.Forms
{
    /// <summary>
    /// Configuration tab: where the selected action sits and how long it is.
    /// </summary>
    public class TabActionHeader : UserControl
    {
        /// <summary>
        /// -1 means no length shown yet, so the first load after an empty state raises nothing.
        /// </summary>
        private int lastLength = -1;

        private Label lblAddress;
        private Label lblNodeCount;
        private Label lblLength;

        /// <summary>
        /// New size in bytes of the action.
        /// </summary>
        public event Action<int> DataLengthChangedEvent;

        public ActionDataElement ActiveData { get; set; }

        public GameSpec Spec { get; set; }

        public TabActionHeader()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the action of ActiveData. With raiseEvents a length different from the last one
        /// shown is reported.
        /// </summary>
        public void AutoLoadNode(bool raiseEvents)
        {
            UnitAction action = (ActiveData == null) ? null : ActiveData.Action;

            if (action == null)
            {
                lblAddress.Text = "Address: -";
                lblNodeCount.Text = "Nodes: -";
                lblLength.Text = "Length: -";
                lastLength = -1;
                return;
            }

            lblAddress.Text = String.Format("Address: {0:X8}", action.Address);
            lblNodeCount.Text = String.Format("Nodes: {0}", action.Count);
            lblLength.Text = String.Format("Length: {0:X} bytes", action.SizeInBytes);

            // Nothing is raised on the first load or when the size is unchanged; e.g. 0x40 then
            // 0x48 reports 0x48, and 0x40 again reports nothing. The length is stored even when
            // raiseEvents is false, so a silent reload resets the comparison.
            if (raiseEvents && lastLength != -1 && lastLength != action.SizeInBytes && DataLengthChangedEvent != null)
            {
                DataLengthChangedEvent(action.SizeInBytes);
            }
            lastLength = action.SizeInBytes;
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
            this.lblAddress = new Label();
            this.lblNodeCount = new Label();
            this.lblLength = new Label();
            this.SuspendLayout();
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new Point(3, 6);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Text = "Address: -";
            // 
            // lblNodeCount
            // 
            this.lblNodeCount.AutoSize = true;
            this.lblNodeCount.Location = new Point(3, 30);
            this.lblNodeCount.Name = "lblNodeCount";
            this.lblNodeCount.Text = "Nodes: -";
            // 
            // lblLength
            // 
            this.lblLength.AutoSize = true;
            this.lblLength.Location = new Point(3, 54);
            this.lblLength.Name = "lblLength";
            this.lblLength.Text = "Length: -";
            // 
            // TabActionHeader
            // 
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.lblNodeCount);
            this.Controls.Add(this.lblLength);
            this.Name = "TabActionHeader";
            this.Size = new Size(220, 191);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
