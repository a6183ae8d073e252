/*
 * Asks for a start offset and a step for a run of colorAmt pallets at offset, offset + step,
 * offset + 2 × step and so on. The constructor bounds both inputs by the length of spec.UserData.
 * The OK handler checks the step, then exact clashes with existingPallets, then the end of the
 * data, then clashes with spec.MasterList, stopping at the first failure. Callers read Offset and
 * OffsetMultiplier once the dialog returns OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObreLor.GameData;
using ObreLor.Sprites;
using LorleRel;

namespace ObreLor.Forms
{
    public class NewPalletByUnknownColor : Form {

        GameSpec spec;
        int colorAmt;
        uint[] existingPallets;
        public uint Offset { get { return tbOffset.Value; } }
        public uint OffsetMultiplier { get { return tbOffsetMultiplier.Value; } }

        private IContainer components;
        private Button btnCancel;
        private Button btnOK;
        private Label lblOffset;
        private BitEdit tbOffset;
        private Label lblOffsetMultiplier;
        private BitEdit tbOffsetMultiplier;

        public NewPalletByUnknownColor(GameSpec srcSpec, uint[] srcExistingPallets,int srcColorAmt) {
            InitializeComponent();
            // Fewer than two colors is refused before any field is set.
            if (srcColorAmt < 2) throw new ArgumentException("Color Amount must be equal to or greater than 2");
            CancelButton = btnCancel;
            spec = srcSpec;
            existingPallets = srcExistingPallets;
            colorAmt = srcColorAmt;
            tbOffset.MinValue = 0;
            tbOffset.MaxValue = (uint)spec.UserData.Length;
            tbOffsetMultiplier.MinValue = 0;
            // The step's upper bound spreads the data across the colors, for example 3000 / 3 =
            // 1000.
            tbOffsetMultiplier.MaxValue = (uint)spec.UserData.Length / (uint)srcColorAmt;
        }

        private void btnOK_Click(object sender, EventArgs e) {
            //rejection of multiplier less than 128
            if (tbOffsetMultiplier.Value < 128) {
                ShowError("Multiplier cannot be less than the size of a pallet");
                return;
            }
            //reject offset + pallet number in existing group from game spec
            for (int i = 0; i < colorAmt; i++) {
                // For offset 4096, step 128 and three colors, the candidates are 4096, 4224 and
                // 4352, and any exact match in existingPallets refuses the whole run.
                uint offsetComb = tbOffset.Value + (uint)(i * tbOffsetMultiplier.Value);
                if (Array.IndexOf(existingPallets,offsetComb) >= 0) {
                    ShowError("Offset already exists in current group");
                    return;
                }
            }
            //reject offset + pallet combo that falls out of range
            for (int x = 0; x < colorAmt; x++) {
                // The whole 128-long span of each pallet must fit; in the example above, 4352 +
                // 128 = 4480 must not exceed UserData.Length.
                if (tbOffset.Value + (x * tbOffsetMultiplier.Value) + 128 > spec.UserData.Length) {
                    ShowError("Offset and Offset Multipler combination falls out of range");
                    return;
                }
            }

            //reject offset + pallet combo that isn't of the same type or completely overlaps other records
            for (int x = 0; x < colorAmt; x++) {
                uint offsetComb = (uint)(tbOffset.Value + (x * tbOffsetMultiplier.Value));
                // A start already in MasterList passes only if that record is a GamePallet, while
                // a start not in MasterList is refused when its 128-long span meets any record.
                if (spec.MasterList.Contains(offsetComb) && spec.MasterList.GetRecordable(offsetComb).GetType() != typeof(GamePallet)
                    || (!spec.MasterList.Contains(offsetComb) && spec.MasterList.InsersectsWith(offsetComb, 128, 0) != null)) {
                        ShowError("Offset and Offset Multipler falls into another recordable or a recordable of another type");
                    return;
                }
            }
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        void ShowError(string message) {
            MessageBox.Show(message, "New Pallet", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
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
            this.tbOffsetMultiplier.MaxValue = 0u;
            this.tbOffsetMultiplier.MinValue = 0u;
            this.tbOffsetMultiplier.Name = "tbOffsetMultiplier";
            this.tbOffsetMultiplier.Size = new Size(241, 20);
            this.tbOffsetMultiplier.TabIndex = 23;
            this.tbOffsetMultiplier.Text = "0";
            this.tbOffsetMultiplier.Value = 0u;
            // 
            // tbOffset
            // 
            this.tbOffset.Location = new Point(12, 31);
            this.tbOffset.MaxLength = 10;
            this.tbOffset.MaxValue = 0u;
            this.tbOffset.MinValue = 0u;
            this.tbOffset.Name = "tbOffset";
            this.tbOffset.Size = new Size(241, 20);
            this.tbOffset.TabIndex = 19;
            this.tbOffset.Text = "0";
            this.tbOffset.Value = 0u;
            // 
            // NewPalletByUnknownColor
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
            this.Name = "NewPalletByUnknownColor";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "Enter Pallet Details";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
