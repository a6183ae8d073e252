/*
 * Dialog that takes a base offset and a stride for colorAmt palettes placed at Offset + i ×
 * OffsetMultiplier in spec.UserData. The constructor rejects fewer than 2 colors and bounds both
 * BitEdit fields by the data length. On OK the stride must be at least 128. Then three passes run
 * over every position: no position may already be in existingPalettes, each 128-byte palette must
 * end inside UserData, and each must land exactly on a GamePalette recordable or intersect no
 * recordable at all. The first failure shows an error and keeps the dialog open. After OK the
 * caller reads Offset and OffsetMultiplier.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObreLor.Controls;
using ObreLor.GameData;
using ObreLor.Sprites;

namespace ObreLor.Forms.Palettes.Jojo
{
    public class NewPaletteByUnknownColor : Form
    {
        GameSpec spec;
        int colorAmt;
        uint[] existingPalettes;

        public uint Offset
        {
            get { return tbOffset.Value; }
        }

        public uint OffsetMultiplier
        {
            get { return tbOffsetMultiplier.Value; }
        }

        public NewPaletteByUnknownColor(GameSpec srcSpec, uint[] srcExistingPalettes, int srcColorAmt)
        {
            InitializeComponent();

            if(srcColorAmt < 2)
            {
                throw new ArgumentException("Color Amount must be equal to or greater than 2");
            }

            this.CancelButton = btnCancel;

            spec = srcSpec;
            existingPalettes = srcExistingPalettes;
            colorAmt = srcColorAmt;

            tbOffset.MinValue = 0;
            tbOffset.MaxValue = (uint)spec.UserData.Length;

            tbOffsetMultiplier.MinValue = 0;
            // The stride cap is the data length divided by the color count; for example, 0x10000
            // bytes with 4 colors caps the multiplier at 0x4000.
            tbOffsetMultiplier.MaxValue = (uint)spec.UserData.Length / (uint)srcColorAmt;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A stride under 128 would make consecutive 128-byte palettes overlap. For example,
            // offset 0 with stride 64 puts palette 1 at byte 64, inside palette 0's bytes 0–127.
            if(tbOffsetMultiplier.Value < 128)
            {
                ShowError("Multiplier cannot be less than the size of a palette");
                return;
            }

            //check existing
            for (int i = 0; i < colorAmt; i++)
            {
                // Each position is the base offset plus i strides. For example, offset 0x1000,
                // stride 0x200 and 3 colors give 0x1000, 0x1200 and 0x1400.
                uint checkVal = tbOffset.Value + (uint)(i * tbOffsetMultiplier.Value);
                
                // Only exact start matches are caught here; overlaps that do not start at the same
                // byte are left to the master-list pass.
                if (Array.IndexOf(existingPalettes, checkVal) != -1)
                {
                    ShowError("Offset already exists in current group");
                    return;
                }
            }

            //If overlaps beyond datafile...
            for (int i = 0; i < colorAmt; i++)
            {
                // Each palette is 128 bytes, so it must end within UserData.
                if (tbOffset.Value + (uint)(i * tbOffsetMultiplier.Value) + 128 > spec.UserData.Length)
                {
                    ShowError("Offset and Offset Multipler combination falls out of range");
                    return;

                }
            }

            //check to make sure doesn't overlap with existing palettes or any other known recorded elements
            for (int i = 0; i < colorAmt; i++)
            {
                uint checkVal = tbOffset.Value + (uint)(i * tbOffsetMultiplier.Value);

                // && binds tighter than ||. An exact hit on a recordable is allowed only when that
                // recordable is a GamePalette. Without an exact hit, any recordable intersecting
                // the 128 bytes from checkVal rejects the position.
                if (
                    spec.MasterList.Contains(checkVal) && spec.MasterList.GetRecordable(checkVal).GetType() != typeof(GamePalette)
                    || !spec.MasterList.Contains(checkVal) && spec.MasterList.InsersectsWith(checkVal, 128) != null
                    )
                {
                    ShowError("Offset and Offset Multipler falls into another recordable or a recordable of another type");
                    return;
                }
            }

            // Reached only after every position has passed all checks.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// All validation errors share this title and icon and leave the dialog open.
        /// </summary>
        void ShowError(string message)
        {
            MessageBox.Show(message, "New Palette", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private System.ComponentModel.IContainer components = null;
        private Button btnCancel;
        private Button btnOK;
        private Label lblOffset;
        private BitEdit tbOffset;
        private Label lblOffsetMultiplier;
        private BitEdit tbOffsetMultiplier;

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
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.lblOffset = new Label();
            this.lblOffsetMultiplier = new Label();
            this.tbOffsetMultiplier = new BitEdit();
            this.tbOffset = new BitEdit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(180, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(100, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 21;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // lblOffset
            // 
            this.lblOffset.AutoSize = true;
            this.lblOffset.Location = new Point(12, 15);
            this.lblOffset.Name = "lblOffset";
            this.lblOffset.Size = new Size(35, 13);
            this.lblOffset.TabIndex = 20;
            this.lblOffset.Text = "Offset";
            // 
            // lblOffsetMultiplier
            // 
            this.lblOffsetMultiplier.AutoSize = true;
            this.lblOffsetMultiplier.Location = new Point(12, 56);
            this.lblOffsetMultiplier.Name = "lblOffsetMultiplier";
            this.lblOffsetMultiplier.Size = new Size(79, 13);
            this.lblOffsetMultiplier.TabIndex = 24;
            this.lblOffsetMultiplier.Text = "Offset Multiplier";
            // 
            // tbOffsetMultiplier
            // 
            this.tbOffsetMultiplier.Location = new Point(12, 72);
            this.tbOffsetMultiplier.MaxLength = 10;
            this.tbOffsetMultiplier.MaxValue = 0;
            this.tbOffsetMultiplier.MinValue = 0;
            this.tbOffsetMultiplier.Name = "tbOffsetMultiplier";
            this.tbOffsetMultiplier.Size = new Size(241, 20);
            this.tbOffsetMultiplier.TabIndex = 23;
            this.tbOffsetMultiplier.Text = "0";
            this.tbOffsetMultiplier.Value = 0;
            // 
            // tbOffset
            // 
            this.tbOffset.Location = new Point(12, 31);
            this.tbOffset.MaxLength = 10;
            this.tbOffset.MaxValue = 0;
            this.tbOffset.MinValue = 0;
            this.tbOffset.Name = "tbOffset";
            this.tbOffset.Size = new Size(241, 20);
            this.tbOffset.TabIndex = 19;
            this.tbOffset.Text = "0";
            this.tbOffset.Value = 0;
            // 
            // NewPaletteByUnknownColor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(269, 136);
            this.Controls.Add(this.lblOffsetMultiplier);
            this.Controls.Add(this.tbOffsetMultiplier);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblOffset);
            this.Controls.Add(this.tbOffset);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "NewPaletteByUnknownColor";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "Enter Palette Details";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
