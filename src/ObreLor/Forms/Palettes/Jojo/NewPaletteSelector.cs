/*
 * Menu dialog offering three ways to add a palette: by specific offset, by known color or by
 * unknown color. Each button opens NewPaletteSpecific, NewPaletteByKnownColor or
 * NewPaletteByUnknownColor, passing it the spec, existing palette offsets, ref group and color
 * amount given to this form. When the chosen dialog returns OK, it is kept in SelectedForm and
 * this dialog also closes with OK. The caller then checks SelectedForm's type and reads its result
 * properties. A cancelled child leaves this menu open for another choice.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObreLor.GameData;
using ObreLor.Sprites;

namespace ObreLor.Forms.Palettes.Jojo
{
    public class NewPaletteSelector : Form
    {
        public NewPaletteMode NewPaletteMode;

        GameSpec spec;
        Form selectedForm;

        public Form SelectedForm
        {
            get { return selectedForm; }
        }
        int colorAmount;


        uint[] existingPalettes;
        SpriteDisplayRefGroup refGroup;

        public NewPaletteSelector(GameSpec srcSpec, uint[] srcExistingPalettes,SpriteDisplayRefGroup srcRefGroup,int srcColorAmount)
        {
            InitializeComponent();

            spec = srcSpec;
            colorAmount = srcColorAmount;
            refGroup = srcRefGroup;
            existingPalettes = srcExistingPalettes;
        }



        private void ProcessForm(Form requestedForm)
        {
            // ShowDialog blocks until the child closes. A form shown this way is hidden rather
            // than disposed on close, so its result properties stay readable through SelectedForm.
            if (requestedForm.ShowDialog() == DialogResult.OK)
            {
                selectedForm = requestedForm;
                DialogResult = DialogResult.OK;
            }
        }

        private void btnUnknownColor_Click(object sender, EventArgs e)
        {
            // The unknown-color dialog throws if colorAmount is below 2, and that exception
            // propagates out of this click handler.
            ProcessForm(new NewPaletteByUnknownColor(spec, existingPalettes, colorAmount));
        }

        private void btnKnownColor_Click(object sender, EventArgs e)
        {
            ProcessForm(new NewPaletteByKnownColor(spec, refGroup));
        }

        private void btnSpecific_Click(object sender, EventArgs e)
        {
            ProcessForm(new NewPaletteSpecific(spec,existingPalettes));
        }

        private System.ComponentModel.IContainer components = null;
        private Button btnSpecific;
        private Button btnUnknownColor;
        private Button btnKnownColor;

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
            // NewPaletteSelector
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(216, 112);
            this.Controls.Add(this.btnKnownColor);
            this.Controls.Add(this.btnUnknownColor);
            this.Controls.Add(this.btnSpecific);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "NewPaletteSelector";
            this.Text = "Select Option";
            this.ResumeLayout(false);
        }
    }
}
