/*
 * A user control with a fixed 3D border and a 633 by 47 design size, set up by
 * InitializeComponent.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ObreLor.Controls
{
    public class SummaryPanel : UserControl
    {
        private byte[] lineIndexes;

        private System.ComponentModel.IContainer components = null;

        public SummaryPanel()
        {
            InitializeComponent();
        }

        public void Plot(byte[] usageMap, int start, int size)
        {
        }

        /// <summary>
        /// The component container, when one exists, is disposed along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SummaryPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Name = "SummaryPanel";
            this.Size = new System.Drawing.Size(633, 47);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
