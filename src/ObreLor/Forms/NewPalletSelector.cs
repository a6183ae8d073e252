/*
 * Lets the user pick one of three ways to add a pallet, opens the matching dialog modally, and
 * closes with OK only when that dialog returns OK. The chosen dialog is kept in SelectedForm so
 * the caller can read its results. The values given to the constructor are passed unchanged to the
 * child dialogs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObreLor.GameData;
using ObreLor.Sprites;

namespace ObreLor.Forms
{
    public class NewPalletSelector : Form {

        GameSpec spec;
        public NewPalletMode NewPalletMode;
        /// <summary>
        /// Stays null until a child dialog returns OK.
        /// </summary>
        Form selectedForm;
        public Form SelectedForm { 
            get {
                return selectedForm; 
            } 
        }
        int colorAmount;
        uint[] existingPallets;
        SpriteDisplayRefGroup refGroup;

        private IContainer components;
        private Button btnSpecific;
        private Button btnUnknownColor;
        private Button btnKnownColor;

        public NewPalletSelector(GameSpec srcSpec,uint[] srcExistingPallets,SpriteDisplayRefGroup srcRefGroup, int srcColorAmount) {
            InitializeComponent();
            spec = srcSpec;
            colorAmount = srcColorAmount;
            refGroup = srcRefGroup;
            existingPallets = srcExistingPallets;
        }

        void ProcessForm(Form requestedForm) {
            // A cancelled child leaves this form open, so another option can be tried.
            if (requestedForm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                selectedForm = requestedForm;
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnUnknownColor_Click(object sender, EventArgs e) {
            ProcessForm(new NewPalletByUnknownColor(spec,existingPallets,colorAmount));
        }

        private void btnKnownColor_Click(object sender, EventArgs e) {
            // The known-color dialog checks against refGroup, while the other two check against
            // existingPallets.
            ProcessForm(new NewPalletByKnownColor(spec,refGroup));
        }

        private void btnSpecific_Click(object sender, EventArgs e) {
            ProcessForm(new NewPalletSpecific(spec,existingPallets));
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.btnSpecific = new Button();
            this.btnUnknownColor = new Button();
            this.btnKnownColor = new Button();
            this.SuspendLayout();
            // 
            // btnSpecific
            // 
            this.btnSpecific.Location = new Point(27, 12);
            this.btnSpecific.Name = "btnSpecific";
            this.btnSpecific.Size = new Size(161, 23);
            this.btnSpecific.TabIndex = 0;
            this.btnSpecific.Text = "Add By Specific Offset";
            this.btnSpecific.UseVisualStyleBackColor = true;
            this.btnSpecific.Click += new EventHandler(this.btnSpecific_Click);
            // 
            // btnUnknownColor
            // 
            this.btnUnknownColor.Location = new Point(27, 70);
            this.btnUnknownColor.Name = "btnUnknownColor";
            this.btnUnknownColor.Size = new Size(161, 23);
            this.btnUnknownColor.TabIndex = 1;
            this.btnUnknownColor.Text = "Add by Unknown Color Offset";
            this.btnUnknownColor.UseVisualStyleBackColor = true;
            this.btnUnknownColor.Click += new EventHandler(this.btnUnknownColor_Click);
            // 
            // btnKnownColor
            // 
            this.btnKnownColor.Location = new Point(27, 41);
            this.btnKnownColor.Name = "btnKnownColor";
            this.btnKnownColor.Size = new Size(161, 23);
            this.btnKnownColor.TabIndex = 2;
            this.btnKnownColor.Text = "Add by Known Color Offset";
            this.btnKnownColor.UseVisualStyleBackColor = true;
            this.btnKnownColor.Click += new EventHandler(this.btnKnownColor_Click);
            // 
            // NewPalletSelector
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(216, 112);
            this.Controls.Add(this.btnKnownColor);
            this.Controls.Add(this.btnUnknownColor);
            this.Controls.Add(this.btnSpecific);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "NewPalletSelector";
            this.Text = "Select Option";
            this.ResumeLayout(false);
        }
    }
}
