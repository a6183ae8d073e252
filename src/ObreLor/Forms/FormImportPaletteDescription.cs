/*
 * Lets the user choose which imported palette descriptions to keep. Each one is listed by its tag
 * and group count with its box ticked, and OK copies the ticked ones into UsedDescriptions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObreLor.GameData;

namespace ObreLor.Forms
{
    /// <summary>
    /// Lists imported palette descriptions, all ticked at first. On OK, UsedDescriptions holds the
    /// ticked ones in their listed order.
    /// </summary>
    public class FormImportPaletteDescription : Form
    {
        List<PaletteDescription> descriptions;

        /// <summary>
        /// Cleared and refilled on each OK press; it stays empty when the dialog is cancelled.
        /// </summary>
        List<PaletteDescription> usedDescriptions = new List<PaletteDescription>();
        public List<PaletteDescription> UsedDescriptions
        {
            get { return usedDescriptions; }
        }

        public FormImportPaletteDescription(List<PaletteDescription> srcDescriptions)
        {
            InitializeComponent();

            descriptions = srcDescriptions;
            // Cancel and Esc close the dialog with the button's DialogResult.Cancel and leave
            // UsedDescriptions untouched.
            this.CancelButton = btnCancel;

            // Rows are added in the same order as the descriptions, so row i is description i when
            // OK reads the ticks.
            for (int i = 0; i < descriptions.Count; i++)
            {
                // A description tagged A with 4 groups shows as "A (4 groups)".
                clbDescriptions.Items.Add(string.Format("{0} ({1} groups)", descriptions[i].Tag, descriptions[i].Count), true);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            usedDescriptions.Clear();

            for (int i = 0; i < descriptions.Count; i++)
            {
                if (clbDescriptions.GetItemChecked(i))
                    usedDescriptions.Add(descriptions[i]);
            }

            DialogResult = DialogResult.OK;
        }

        private System.ComponentModel.IContainer components = null;
        private Label lblDescriptions;
        private CheckedListBox clbDescriptions;
        private Button btnOK;
        private Button btnCancel;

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
            this.lblDescriptions = new Label();
            this.clbDescriptions = new CheckedListBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblDescriptions
            // 
            this.lblDescriptions.AutoSize = true;
            this.lblDescriptions.Location = new Point(12, 9);
            this.lblDescriptions.Name = "lblDescriptions";
            this.lblDescriptions.Size = new Size(180, 13);
            this.lblDescriptions.TabIndex = 0;
            this.lblDescriptions.Text = "Select the descriptions to import";
            // 
            // clbDescriptions
            // 
            this.clbDescriptions.CheckOnClick = true;
            this.clbDescriptions.Location = new Point(12, 28);
            this.clbDescriptions.Name = "clbDescriptions";
            this.clbDescriptions.Size = new Size(260, 184);
            this.clbDescriptions.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(116, 222);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "Import";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(197, 222);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FormImportPaletteDescription
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 257);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.clbDescriptions);
            this.Controls.Add(this.lblDescriptions);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormImportPaletteDescription";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Import Palette Descriptions";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
