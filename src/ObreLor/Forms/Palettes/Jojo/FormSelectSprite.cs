/*
 * Modal picker that lists every sprite group of the game spec in a combo box and shows the chosen
 * group's sprites in a SpriteSelector. It closes with OK when a sprite tile is double-clicked. The
 * constructor fills the combo box, selects group 0 and loads it. Each committed change in the
 * combo box reloads the grid through SelectorHelper. Sprites are drawn with palette 0 of the debug
 * palette set at the same group index, so the spec must be a GameJJBA. After OK, callers read
 * GroupNum and SpriteNum.
 */
using System;
using System.Windows.Forms;
using ObreLor.GameData;
using ObreLor.Controls;
using System.Collections.Generic;
using ObreLor.Sprites;
using System.Drawing;
using ObreLor;

namespace ObreLor.Forms.Palettes.Jojo
{
    public class FormSelectSprite : Form
    {
        GameSpec spec;
        SelectorHelper sh;

        int groupNum;
        public int GroupNum
        {
            get { return groupNum; }
        }

        int spriteNum;
        public int SpriteNum
        {
            get { return spriteNum; }
        }

        public FormSelectSprite(GameSpec srcSpec)
        {
            InitializeComponent();
            
            spec = srcSpec;
            
            this.spriteSelector.OnDoubleClickTile += OnDoubleClickSprite;
            SelectorStyle.ForStandalone.Stylize(this.spriteSelector);

            sh = new SelectorHelper(spec, this.spriteSelector);

            List<string> spriteList = new List<string>();

            for (int i = 0; i < spec.SpriteGroups.Count; i++)
            {
                spriteList.Add(spec.Desc.GetTaggedDesc(i,spec.SpriteGroups[i].Address,""));
            }

            cbSpriteGroups.Items.AddRange(spriteList.ToArray());

            // groupIndex starts at -1 from its field initializer, so it must be set before
            // OnSpriteGroupSelect indexes SpriteGroups. Setting SelectedIndex in code does not
            // raise SelectionChangeCommitted, so the first load is called directly.
            groupIndex = 0;
            cbSpriteGroups.SelectedIndex = groupIndex;

            OnSpriteGroupSelect();
        }

        void OnSpriteGroupSelect()
        {
            // Sprites are shown with the debug palette of the same group index.
            sh.LoadSpriteGroup(spec.SpriteGroups[groupIndex], ((GameJJBA)spec).GetDebugPaletteSet(groupIndex).GetPalette(0), -1);
            ((Panel)spriteSelector.Parent).AutoScrollPosition = new Point(0, 0);
        }

        int groupIndex = -1;
        /// <summary>
        /// Copies the double-clicked tile index and the current group into the public properties;
        /// setting DialogResult closes the modal dialog.
        /// </summary>
        void OnDoubleClickSprite(int index,string tag)
        {
            spriteNum = index;
            groupNum = groupIndex;
            this.DialogResult = DialogResult.OK;
        }

        private void cbSpriteGroups_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Raised only for user-committed changes, so the grid reloads once per pick and not
            // while the list is browsed.
            groupIndex = cbSpriteGroups.SelectedIndex;
            OnSpriteGroupSelect();
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
        }

        private System.ComponentModel.IContainer components = null;
        private SpriteSelector spriteSelector;
        private Panel panelBase;
        private Panel panel2;
        private ComboBox cbSpriteGroups;
        private Label label1;
        private Button btnTest;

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
