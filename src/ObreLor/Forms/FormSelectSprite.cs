/*
 * Shows a scrollable sprite picker for one sprite group at a time and closes with OK when a tile
 * is double-clicked. The constructor fills the drop-down and loads group 0. Each committed
 * drop-down change reloads the selector through SelectorHelper. The double-click handler copies
 * the tile index and the current group into SpriteNum and GroupNum for the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObreLor.GameData;
using ObreLor.Controls;
using ObreLor.Sprites;
using LorleRel.Sprites;

namespace ObreLor.Forms
{
    public class FormSelectSprite : Form {

        GameSpec spec;
        private SelectorHelper sh;
        /// <summary>
        /// Index into spec.SpriteGroups of the group on display, kept in step with the drop-down's
        /// SelectedIndex.
        /// </summary>
        int groupIndex = -1;
        int groupNum;
        public int GroupNum { get { return groupNum; } }
        int spriteNum;
        public int SpriteNum { get { return spriteNum; } }

        private IContainer components;
        private SpriteSelector spriteSelector;
        private Panel panelBase;
        private Panel panel2;
        private ComboBox cbSpriteGroups;
        private Label label1;
        private Button btnTest;

        public FormSelectSprite(GameSpec srcSpec) {
            InitializeComponent();
            spec = srcSpec;
            spriteSelector.OnDoubleClickTile += OnDoubleClickSprite;
            SelectorStyle.ForStandalone.Stylize(spriteSelector);
            sh = new SelectorHelper(spec, spriteSelector);
            List<string> names = new List<string>();
            for (int i = 0; i < spec.SpriteGroups.Count; i++) {
                names.Add(spec.Desc.GetTaggedDesc(i, spec.SpriteGroups[i].Address, ""));
            }
            cbSpriteGroups.Items.AddRange(names.ToArray());
            // At least one sprite group is needed, since index 0 is selected and loaded
            // unconditionally; setting SelectedIndex in code does not raise
            // SelectionChangeCommitted, so the first load is called directly.
            groupIndex = 0;
            cbSpriteGroups.SelectedIndex = groupIndex;
            OnSpriteGroupSelect();
        }

        void OnSpriteGroupSelect() {
            // The palette is read from the debug pallet address for the same group index; the
            // parent is panelBase, and resetting its scroll makes a newly loaded group start at
            // the top.
            sh.LoadSpriteGroup(spec.SpriteGroups[groupIndex], Pallet.GetPallet(spec, ((GameJJBA)spec).GetDebugPalletAddr(groupIndex)), -1);
            ((Panel)spriteSelector.Parent).AutoScrollPosition = new Point(0, 0);
        }

        void OnDoubleClickSprite(int index, string tag) {
            spriteNum = index;
            groupNum = this.groupIndex;
            // Setting DialogResult on a modal form closes it, after which the caller reads
            // GroupNum and SpriteNum.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void cbSpriteGroups_SelectionChangeCommitted(object sender, EventArgs e) {
            groupIndex = cbSpriteGroups.SelectedIndex;
            OnSpriteGroupSelect();
        }

        private void btnTest_Click(object sender, EventArgs e) {
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panelBase is added before panel2, and WinForms docks later-added controls first, so
        /// panel2 takes the top strip and panelBase fills the rest.
        /// </summary>
        private void InitializeComponent() {
            this.spriteSelector = new SpriteSelector();
            this.panelBase = new Panel();
            this.panel2 = new Panel();
            this.cbSpriteGroups = new ComboBox();
            this.label1 = new Label();
            this.btnTest = new Button();
            this.panelBase.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // spriteSelector
            // 
            this.spriteSelector.Dock = DockStyle.Top;
            this.spriteSelector.Location = new Point(0, 0);
            this.spriteSelector.Name = "spriteSelector";
            this.spriteSelector.SelectedIndex = -1;
            this.spriteSelector.Size = new Size(1207, 284);
            this.spriteSelector.TabIndex = 1;
            // 
            // panelBase
            // 
            this.panelBase.AutoScroll = true;
            this.panelBase.Controls.Add(this.spriteSelector);
            this.panelBase.Dock = DockStyle.Fill;
            this.panelBase.Location = new Point(0, 41);
            this.panelBase.Name = "panelBase";
            this.panelBase.Size = new Size(1207, 648);
            this.panelBase.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnTest);
            this.panel2.Controls.Add(this.cbSpriteGroups);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1207, 41);
            this.panel2.TabIndex = 3;
            // 
            // cbSpriteGroups
            // 
            this.cbSpriteGroups.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSpriteGroups.FormattingEnabled = true;
            this.cbSpriteGroups.Location = new Point(84, 12);
            this.cbSpriteGroups.Name = "cbSpriteGroups";
            this.cbSpriteGroups.Size = new Size(161, 21);
            this.cbSpriteGroups.TabIndex = 1;
            this.cbSpriteGroups.SelectionChangeCommitted += new EventHandler(this.cbSpriteGroups_SelectionChangeCommitted);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(66, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Sprite Group";
            // 
            // btnTest
            // 
            this.btnTest.Location = new Point(276, 12);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new Size(75, 23);
            this.btnTest.TabIndex = 2;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new EventHandler(this.btnTest_Click);
            // 
            // FormSelectSprite
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1207, 689);
            this.Controls.Add(this.panelBase);
            this.Controls.Add(this.panel2);
            this.Name = "FormSelectSprite";
            this.Text = "Sprite Selector";
            this.panelBase.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
   }
}
