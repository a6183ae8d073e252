/*
 * Dialog for adding one palette at an exact offset into spec.UserData. The offset field is bounded
 * by the data length. On OK the offset must not already be in existingPalettes, and the 128-byte
 * palette must end inside UserData. The offset must also either land exactly on a GamePalette
 * recordable in the master list or intersect no recordable. Any failure shows an error and leaves
 * the dialog open; otherwise the dialog closes with OK and the caller reads Offset.
 */
using System;
using System.Drawing;
using ObreLor.GameData;
using ObreLor.Controls;
using ObreLor.Sprites;
using System.Windows.Forms;

namespace ObreLor.Forms.Palettes.Jojo
{
    public class NewPaletteSpecific : Form
    {
        GameSpec spec;
        uint[] existingPalettes;
        
        public uint Offset
        {
            get { return tbOffset.Value; }
        }

        public NewPaletteSpecific(GameSpec srcSpec, uint[] srcExistingPalettes)
        {
            InitializeComponent();

            spec = srcSpec;
            existingPalettes = srcExistingPalettes;
            this.CancelButton = btnCancel;

            tbOffset.MinValue = 0;
            // The bound allows offsets up to the data length itself, so a palette running past the
            // end is rejected on OK, not by the field.
            tbOffset.MaxValue = (uint)spec.UserData.Length;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            //check existing
            if (Array.IndexOf(existingPalettes, tbOffset.Value) != -1)
            {
                ShowError("Offset already exists in current group");
                return;
            }

            //If overlaps beyond datafile...
            if ((long)tbOffset.Value + 128 > spec.UserData.Length)
            {
                ShowError("Offset and Offset Multipler combination falls out of range");
                return;
            }

            //check to make sure doesn't overlap with existing palettes or any other known recorded elements
            else
            {
                // Same rule as the multi-palette dialog: an exact hit is allowed only on a
                // GamePalette, and with no exact hit, any recordable intersecting the 128 bytes
                // rejects the offset.
                if (
                    spec.MasterList.Contains(tbOffset.Value) && spec.MasterList.GetRecordable(tbOffset.Value).GetType() != typeof(GamePalette)
                    || !spec.MasterList.Contains(tbOffset.Value) && spec.MasterList.InsersectsWith(tbOffset.Value, 128) != null
                    )
                {
                    ShowError("Offset and Offset Multipler falls into another recordable or a recordable of another type");
                    return;
                }
            }

            // Reached only when all three checks pass.
            DialogResult = DialogResult.OK;
        }

        void ShowError(string message)
        {
            MessageBox.Show(message, "New Palette", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private System.ComponentModel.IContainer components = null;
        private BitEdit tbOffset;
        private Label lblOffset;
        private Button btnCancel;
        private Button btnOK;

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
            this.tbOffset = new BitEdit();
            this.lblOffset = new Label();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.SuspendLayout();
            // 
            // tbOffset
            // 
            this.tbOffset.Location = new Point(12, 42);
            this.tbOffset.MaxLength = 10;
            this.tbOffset.MaxValue = 0;
            this.tbOffset.MinValue = 0;
            this.tbOffset.Name = "tbOffset";
            this.tbOffset.Size = new Size(220, 20);
            this.tbOffset.TabIndex = 0;
            this.tbOffset.Text = "0";
            this.tbOffset.Value = 0;
            // 
            // lblOffset
            // 
            this.lblOffset.AutoSize = true;
            this.lblOffset.Location = new Point(12, 26);
            this.lblOffset.Name = "lblOffset";
            this.lblOffset.Size = new Size(35, 13);
            this.lblOffset.TabIndex = 2;
            this.lblOffset.Text = "Offset";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(156, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(76, 64);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 17;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // NewPaletteSpecific
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(252, 117);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblOffset);
            this.Controls.Add(this.tbOffset);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "NewPaletteSpecific";
            this.Text = "Enter Palette Address";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
