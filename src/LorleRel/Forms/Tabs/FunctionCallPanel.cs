/*
 * Shows the function code of one function call node as a hex label; LoadNode only reads the node
 * and the panel has nothing to edit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObreLor.GameData;
using ObreLor.UnitData;

namespace LorleRel.Forms
{
    /// <summary>
    /// Details of an SF function call node: its function code.
    /// </summary>
    public class FunctionCallPanel : UserControl
    {
        private Label lblCode;

        public GameSpec Spec { get; set; }

        public FunctionCallPanel()
        {
            InitializeComponent();
        }

        public void LoadNode(FunctionCall function)
        {
            // X2 sets a minimum of two digits, so codes above FF still print in full.
            lblCode.Text = String.Format("Function Code: {0:X2}", function.FunctionCode);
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
            this.lblCode = new Label();
            this.SuspendLayout();
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.Location = new Point(3, 6);
            this.lblCode.Name = "lblCode";
            this.lblCode.Text = "Function Code:";
            // 
            // FunctionCallPanel
            // 
            this.Controls.Add(this.lblCode);
            this.Name = "FunctionCallPanel";
            this.Size = new Size(160, 45);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
