/*
 * Asks for a single pallet offset and accepts it only if it is new to the group, leaves room
 * inside spec.UserData for a 128-long pallet, and does not clash with a record of another type.
 * The OK handler runs these checks in that order and stops at the first failure. On success the
 * caller reads Offset.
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
    public class NewPalletSpecific : Form {
        GameSpec spec;
        uint[] existingPallets;
        public uint Offset { get { return tbOffset.Value; } }

        private IContainer components;
        private BitEdit tbOffset;
        private Label lblOffset;
        private Button btnCancel;
        private Button btnOK;

        public NewPalletSpecific(GameSpec srcSpec, uint[] srcExistingPallets) {
            InitializeComponent();
            spec = srcSpec;
            existingPallets = srcExistingPallets;
            CancelButton = btnCancel;
            tbOffset.MinValue = 0;
            // The designer sets the maximum to 0, so this line is what lets a nonzero offset be
            // entered.
            tbOffset.MaxValue = (uint)spec.UserData.Length;
        }

        private void btnOK_Click(object sender, EventArgs e) {
            //reject offset + pallet number in existing group from game spec
            if (Array.IndexOf(existingPallets, tbOffset.Value) >= 0) {
                ShowError("Offset already exists in current group");
                return;
            }

            //reject offset + pallet combo that falls out of range
            if ((long)tbOffset.Value + 128 > spec.UserData.Length) {
                ShowError("Offset and Offset Multipler combination falls out of range");
                return;
            }

            //reject offset + pallet combo that isn't of the same type or completely overlaps other records
            if (spec.MasterList.Contains(tbOffset.Value) && spec.MasterList.GetRecordable(tbOffset.Value).GetType() != typeof(GamePallet)
                || (!spec.MasterList.Contains(tbOffset.Value) && spec.MasterList.InsersectsWith(tbOffset.Value, 128, 0) != null)) {
                ShowError("Offset and Offset Multipler falls into another recordable or a recordable of another type");
                return;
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
            this.tbOffset.MaxValue = 0u;
            this.tbOffset.MinValue = 0u;
            this.tbOffset.Name = "tbOffset";
            this.tbOffset.Size = new Size(220, 20);
            this.tbOffset.TabIndex = 0;
            this.tbOffset.Text = "0";
            this.tbOffset.Value = 0u;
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
            // NewPalletSpecific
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
            this.Name = "NewPalletSpecific";
            this.Text = "Enter Pallet Address";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
