/*
 * Dialog that picks a unit and a palette type (battle, VS, challenger, portrait or portrait stand)
 * for a new palette reference. It refuses a pair already present in the given
 * SpriteDisplayRefGroup. The constructor lists unit names through the PaletteAddressNamesRedirect
 * table and tags each radio button with its UnitPaletteTypeJJ value. On OK the checked button's
 * tag becomes PaletteType and the ref group is scanned for a matching ref. Only when no ref
 * matches is UnitIndexByPalette set and the dialog closed with OK. spec.UnitSpecJJ must be a
 * UnitSpecJJBA.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObreLor.GameData;
using ObreLor.Sprites;
using System.Collections.Generic;

namespace ObreLor.Forms.Palettes.Jojo
{
    public class NewPaletteByKnownColor : Form
    {
        GameSpec spec;
        SpriteDisplayRefGroup refGroup;

        int unitIndexByPalette;
        public int UnitIndexByPalette { 
            get { return unitIndexByPalette; } 
        }

        UnitPaletteTypeJJ paletteType;
        public UnitPaletteTypeJJ PaletteType { 
            get { return paletteType; } 
        }


        public NewPaletteByKnownColor(GameSpec srcSpec, SpriteDisplayRefGroup srcRefGroup)
        {
            InitializeComponent();

            spec = srcSpec;
            refGroup = srcRefGroup;
            // Makes Escape trigger btnCancel, which closes the dialog without an OK result.
            this.CancelButton = btnCancel;

            List<string> unitNameList = new List<string>();

            UnitSpecJJBA jbaUnitSpec = (UnitSpecJJBA)spec.UnitSpecJJ;
            
            for (int i = 0; i < jbaUnitSpec.PaletteAddressNamesRedirect.Length;i++)
            {
                // Combo entry i shows UnitNames[redirect[i]], but the value returned later is i
                // itself. For example, if redirect[2] is 5, the third entry displays UnitNames[5]
                // and UnitIndexByPalette becomes 2.
                unitNameList.Add(jbaUnitSpec.UnitNames[jbaUnitSpec.PaletteAddressNamesRedirect[i]]);
            }

            this.cbUnit.Items.AddRange(unitNameList.ToArray());
            // Setting index 0 throws if the redirect table is empty, because the combo box then
            // has no items.
            this.cbUnit.SelectedIndex = 0;

            // The tags carry the enum value, so btnOK_Click can read the type from whichever
            // button is checked without naming the buttons.
            this.rbBattle.Tag = UnitPaletteTypeJJ.Main;
            this.rbVS.Tag = UnitPaletteTypeJJ.Vs;
            this.rbChallenger.Tag = UnitPaletteTypeJJ.Challenger;
            this.rbPortrait.Tag = UnitPaletteTypeJJ.Winning;
            this.rbPortraitStand.Tag = UnitPaletteTypeJJ.WinningStand;

            // Battle is checked by default, so PaletteType always has a chosen value when OK is
            // pressed.
            this.rbBattle.Checked = true;
        }




        private void btnOK_Click(object sender, EventArgs e)
        {
            // Walks the panel's children and skips anything that is not a RadioButton; only one
            // button in the panel can be checked at a time.
            for (int i = 0; i < panelChooseType.Controls.Count; i++)
            {
                if (panelChooseType.Controls[i].GetType() == typeof(RadioButton))
                {
                    RadioButton thisRB = (RadioButton)panelChooseType.Controls[i];
                    if (thisRB.Checked)
                    {
                        this.paletteType = (UnitPaletteTypeJJ)(thisRB.Tag);
                    }
                }
            }

            for (int i = 0; i < refGroup.Count; i++)
            {
                SpriteDisplayRef thisRef = refGroup.GetRef(i);
                // A duplicate is a ref whose UnitRef equals the combo index and whose UnitRefIndex
                // equals the enum's integer value.
                if(thisRef.UnitRef == cbUnit.SelectedIndex && thisRef.UnitRefIndex == (int)paletteType)
                {
                    MessageBox.Show("Palette reference already exists in current group", "New Palette", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returning here leaves the dialog open so the user can change the choice.
                    return;
                }
            }
            
            // Set only once the duplicate scan passes, just before closing with OK.
            this.unitIndexByPalette = cbUnit.SelectedIndex;
            this.DialogResult = DialogResult.OK;
        }

        private System.ComponentModel.IContainer components = null;
        private RadioButton rbBattle;
        private RadioButton rbVS;
        private RadioButton rbChallenger;
        private RadioButton rbPortrait;
        private ComboBox cbUnit;
        private Panel panelChooseType;
        private RadioButton rbPortraitStand;
        private Label label4;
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
            this.rbBattle = new RadioButton();
            this.rbVS = new RadioButton();
            this.rbChallenger = new RadioButton();
            this.rbPortrait = new RadioButton();
            this.cbUnit = new ComboBox();
            this.panelChooseType = new Panel();
            this.rbPortraitStand = new RadioButton();
            this.label4 = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.panelChooseType.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbBattle
            // 
            this.rbBattle.AutoSize = true;
            this.rbBattle.Location = new Point(3, 3);
            this.rbBattle.Name = "rbBattle";
            this.rbBattle.Size = new Size(52, 17);
            this.rbBattle.TabIndex = 0;
            this.rbBattle.TabStop = true;
            this.rbBattle.Text = "Battle";
            this.rbBattle.UseVisualStyleBackColor = true;
            // 
            // rbVS
            // 
            this.rbVS.AutoSize = true;
            this.rbVS.Location = new Point(3, 25);
            this.rbVS.Name = "rbVS";
            this.rbVS.Size = new Size(39, 17);
            this.rbVS.TabIndex = 1;
            this.rbVS.TabStop = true;
            this.rbVS.Text = "VS";
            this.rbVS.UseVisualStyleBackColor = true;
            // 
            // rbChallenger
            // 
            this.rbChallenger.AutoSize = true;
            this.rbChallenger.Location = new Point(3, 48);
            this.rbChallenger.Name = "rbChallenger";
            this.rbChallenger.Size = new Size(75, 17);
            this.rbChallenger.TabIndex = 2;
            this.rbChallenger.TabStop = true;
            this.rbChallenger.Text = "Challenger";
            this.rbChallenger.UseVisualStyleBackColor = true;
            // 
            // rbPortrait
            // 
            this.rbPortrait.AutoSize = true;
            this.rbPortrait.Location = new Point(3, 71);
            this.rbPortrait.Name = "rbPortrait";
            this.rbPortrait.Size = new Size(58, 17);
            this.rbPortrait.TabIndex = 3;
            this.rbPortrait.TabStop = true;
            this.rbPortrait.Text = "Portrait";
            this.rbPortrait.UseVisualStyleBackColor = true;
            // 
            // cbUnit
            // 
            this.cbUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbUnit.FormattingEnabled = true;
            this.cbUnit.Location = new Point(30, 35);
            this.cbUnit.Name = "cbUnit";
            this.cbUnit.Size = new Size(156, 21);
            this.cbUnit.TabIndex = 4;
            // 
            // panelChooseType
            // 
            this.panelChooseType.Controls.Add(this.rbPortraitStand);
            this.panelChooseType.Controls.Add(this.rbBattle);
            this.panelChooseType.Controls.Add(this.rbVS);
            this.panelChooseType.Controls.Add(this.rbPortrait);
            this.panelChooseType.Controls.Add(this.rbChallenger);
            this.panelChooseType.Location = new Point(30, 62);
            this.panelChooseType.Name = "panelChooseType";
            this.panelChooseType.Size = new Size(156, 116);
            this.panelChooseType.TabIndex = 5;
            // 
            // rbPortraitStand
            // 
            this.rbPortraitStand.AutoSize = true;
            this.rbPortraitStand.Location = new Point(3, 94);
            this.rbPortraitStand.Name = "rbPortraitStand";
            this.rbPortraitStand.Size = new Size(101, 17);
            this.rbPortraitStand.TabIndex = 5;
            this.rbPortraitStand.TabStop = true;
            this.rbPortraitStand.Text = "Portrait ( Stand )";
            this.rbPortraitStand.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(30, 19);
            this.label4.Name = "label4";
            this.label4.Size = new Size(26, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Unit";
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(32, 184);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(112, 184);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // NewPaletteByKnownColor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(215, 226);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.panelChooseType);
            this.Controls.Add(this.cbUnit);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "NewPaletteByKnownColor";
            this.Text = "Select Palette";
            this.panelChooseType.ResumeLayout(false);
            this.panelChooseType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
