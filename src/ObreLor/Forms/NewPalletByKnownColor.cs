/*
 * Asks for a unit and one of five pallet kinds, and accepts only a pair not already referenced in
 * the given SpriteDisplayRefGroup. The constructor fills the unit list through
 * PalletAddressNamesRedirect and tags each radio button with its UnitPalletTypeJJ. The OK handler
 * reads the tag of the checked button, searches the group for a duplicate, and only then sets
 * UnitIndexByPallet and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObreLor.GameData;
using ObreLor.Sprites;

namespace ObreLor.Forms
{
    public class NewPalletByKnownColor : Form {

        GameSpec spec;
        /// <summary>
        /// Position in the unit drop-down, which is the position in PalletAddressNamesRedirect, not
        /// an index into UnitNames.
        /// </summary>
        int unitIndexByPallet;
        public int UnitIndexByPallet { get { return unitIndexByPallet; } }
        UnitPalletTypeJJ palletType;
        public UnitPalletTypeJJ PalletType { get { return palletType; } }
        SpriteDisplayRefGroup refGroup;

        private IContainer components;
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

        public NewPalletByKnownColor(GameSpec srcSpec, SpriteDisplayRefGroup srcRefGroup) {
            InitializeComponent();
            spec = srcSpec;
            refGroup = srcRefGroup;
            CancelButton = btnCancel;
            List<string> names = new List<string>();
            UnitSpecJJBA specJJ = (UnitSpecJJBA)spec.UnitSpecJJ;
            for (int i = 0; i < specJJ.PalletAddressNamesRedirect.Length; i++)
                names.Add(specJJ.UnitNames[specJJ.PalletAddressNamesRedirect[i]]);
            cbUnit.Items.AddRange(names.ToArray());
            cbUnit.SelectedIndex = 0;
            rbBattle.Tag = UnitPalletTypeJJ.Main;
            rbVS.Tag = UnitPalletTypeJJ.Vs;
            rbChallenger.Tag = UnitPalletTypeJJ.Challenger;
            rbPortrait.Tag = UnitPalletTypeJJ.Winning;
            rbPortraitStand.Tag = UnitPalletTypeJJ.WinningStand;
            // Battle starts checked, so a checked button with a tag exists when OK is pressed.
            rbBattle.Checked = true;
        }

        private void btnOK_Click(object sender, EventArgs e) {
            //set pallet type
            for (int i = 0; i < panelChooseType.Controls.Count; i++) {
                // The radio buttons share panelChooseType, so at most one is checked, and other
                // control types in the panel are skipped.
                if (panelChooseType.Controls[i].GetType() == typeof(RadioButton) && ((RadioButton)panelChooseType.Controls[i]).Checked) {
                    palletType = (UnitPalletTypeJJ)((RadioButton)panelChooseType.Controls[i]).Tag;
                }
            }
            //reject duplicate
            for (int i = 0; i < refGroup.Count; i++) {
                SpriteDisplayRef entry = refGroup.GetRef(i);
                // A duplicate has UnitRef equal to the drop-down index and UnitRefIndex equal to
                // the pallet type value; on a match the dialog stays open and UnitIndexByPallet is
                // not updated.
                if (entry.UnitRef == cbUnit.SelectedIndex && entry.UnitRefIndex == (int)palletType) {
                    MessageBox.Show("Pallet reference already exists in current group", "New Pallet", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            unitIndexByPallet = cbUnit.SelectedIndex;
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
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
            // NewPalletByKnownColor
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
            this.Name = "NewPalletByKnownColor";
            this.Text = "Select Pallet";
            this.panelChooseType.ResumeLayout(false);
            this.panelChooseType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
