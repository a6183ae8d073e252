/*
 * Browses sprites: picking a group loads its tiles into spriteSelector and selects sprite 0, and
 * picking a tile renders that sprite into pbPreview. groupIndex and spriteIndex record the current
 * choice; OpenEditor reads them, and ShowPreview turns Edit Sprite on only while a preview is
 * shown. The constructor loads the first group itself, so the form opens with something shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObreLor.Controls;
using ObreLor.GameData;
using ObreLor.Sprites;

namespace ObreLor.Forms.Sprites
{
    /// <summary>
    /// Lists the game's sprite groups and shows the chosen group's sprites as tiles, drawn with
    /// the group's palette set (the debug palette set of the same index). Clicking a tile draws
    /// that sprite in the preview; double-clicking it, or Edit Sprite, opens ViewSpriteExtended on
    /// it.
    /// </summary>
    public class FormSpriteViewer : Form
    {
        GameSpec spec;
        SelectorHelper sh;

        /// <summary>
        /// Both stay -1 until something loads; spriteIndex -1 means no sprite is chosen, and
        /// OpenEditor does nothing then.
        /// </summary>
        int groupIndex = -1;
        int spriteIndex = -1;

        public FormSpriteViewer(GameSpec srcSpec)
        {
            InitializeComponent();

            spec = srcSpec;

            spriteSelector.OnTileIndexChanged += OnSpriteSelect;
            spriteSelector.OnDoubleClickTile += OnDoubleClickSprite;
            SelectorStyle.ForStandalone.Stylize(spriteSelector);

            sh = new SelectorHelper(spec, spriteSelector);

            List<string> groupList = new List<string>();
            for (int i = 0; i < spec.SpriteGroups.Count; i++)
            {
                // Entries follow SpriteGroups, so a combo index is a group index.
                groupList.Add(spec.Desc.GetTaggedDesc(i, spec.SpriteGroups[i].Address, ""));
            }

            cbSpriteGroups.Items.AddRange(groupList.ToArray());

            // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so the first
            // group is loaded by calling OnSpriteGroupSelect directly.
            if (cbSpriteGroups.Items.Count > 0)
            {
                cbSpriteGroups.SelectedIndex = 0;
                OnSpriteGroupSelect();
            }
        }

        private GamePalette GetGroupPalette()
        {
            // spec must be a GameJJBA, because the cast throws otherwise; the palette set is
            // fetched again on each call, not cached.
            return ((GameJJBA)spec).GetDebugPaletteSet(groupIndex);
        }

        private void OnSpriteGroupSelect()
        {
            groupIndex = cbSpriteGroups.SelectedIndex;
            // Cleared so that a sprite index from the previous group never reaches OpenEditor for
            // the new group.
            spriteIndex = -1;

            sh.LoadSpriteGroup(spec.SpriteGroups[groupIndex], GetGroupPalette().GetPalette(0), -1);
            ((Panel)spriteSelector.Parent).AutoScrollPosition = new Point(0, 0);

            // An empty group clears the preview, which also disables Edit Sprite.
            if (spec.SpriteGroups[groupIndex].Count > 0)
                OnSpriteSelect(0, "");
            else
                ShowPreview(null);
        }

        private void OnSpriteSelect(int index, string tag)
        {
            // Indexes outside the group, such as -1, are ignored and leave the current preview and
            // spriteIndex as they were.
            if (index < 0 || index >= spec.SpriteGroups[groupIndex].Count)
                return;

            spriteIndex = index;
            lblSprite.Text = spec.Desc.GetTagOrAddress(spec.SpriteGroups[groupIndex].GetSprite(index).Address);

            // Drawn as the sprite export draws it: the sprite's own size, background palette 0
            // colour 0, each group with its colour code's palette.
            Color[][] paletteSet = GetGroupPalette().GetPaletteSet();
            NormalSprite sprite = SpriteHandler.GetNormalSprite(spec, spec.SpriteGroups[groupIndex].GetSprite(index), false, false);

            // A Bitmap cannot be created with a zero or negative width or height, so such a sprite
            // clears the preview instead.
            if (sprite.Width <= 0 || sprite.Height <= 0)
            {
                ShowPreview(null);
                return;
            }

            Bitmap bitmap = new Bitmap(sprite.Width, sprite.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(paletteSet[0][0]);
                sprite.DrawSprite(bitmap, paletteSet, 0, 0, null, true, false, true);
            }

            ShowPreview(bitmap);
        }

        private void ShowPreview(Bitmap bitmap)
        {
            // Each selection builds a new Bitmap; the old one is taken out of the PictureBox first
            // and disposed only after the new one is in place, so the control never holds a
            // disposed image.
            Image old = pbPreview.Image;
            pbPreview.Image = bitmap;

            if (old != null)
                old.Dispose();

            btnEditSprite.Enabled = bitmap != null;
        }

        private void OnDoubleClickSprite(int index, string tag)
        {
            // Selecting first makes spriteIndex match the tile that was double-clicked before the
            // editor opens.
            OnSpriteSelect(index, tag);
            OpenEditor();
        }

        /// <summary>
        /// The editor is shown beside this form: as an MDI child when this form is one.
        /// </summary>
        private void OpenEditor()
        {
            if (spriteIndex < 0)
                return;

            // The editor gets the group and the index, not the bitmap drawn here.
            ViewSpriteExtended editor = new ViewSpriteExtended(spec, spec.SpriteGroups[groupIndex], spriteIndex);
            editor.MdiParent = MdiParent;
            editor.Show();
        }

        private void cbSpriteGroups_SelectionChangeCommitted(object sender, EventArgs e)
        {
            OnSpriteGroupSelect();
        }

        private void btnEditSprite_Click(object sender, EventArgs e)
        {
            OpenEditor();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private SpriteSelector spriteSelector;
        private Panel panelBase;
        private Panel panelTop;
        private Panel panelPreview;
        private ComboBox cbSpriteGroups;
        private Label lblGroup;
        private Label lblSprite;
        private Button btnEditSprite;
        private PictureBox pbPreview;

        private void InitializeComponent()
        {
            this.spriteSelector = new SpriteSelector();
            this.panelBase = new Panel();
            this.panelTop = new Panel();
            this.panelPreview = new Panel();
            this.cbSpriteGroups = new ComboBox();
            this.lblGroup = new Label();
            this.lblSprite = new Label();
            this.btnEditSprite = new Button();
            this.pbPreview = new PictureBox();
            this.panelBase.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // spriteSelector
            // 
            this.spriteSelector.Dock = DockStyle.Top;
            this.spriteSelector.Location = new Point(0, 0);
            this.spriteSelector.Name = "spriteSelector";
            this.spriteSelector.SelectedIndex = -1;
            this.spriteSelector.Size = new Size(660, 284);
            this.spriteSelector.TabIndex = 0;
            // 
            // panelBase
            // 
            this.panelBase.AutoScroll = true;
            this.panelBase.Controls.Add(this.spriteSelector);
            this.panelBase.Dock = DockStyle.Fill;
            this.panelBase.Location = new Point(0, 41);
            this.panelBase.Name = "panelBase";
            this.panelBase.Size = new Size(660, 520);
            this.panelBase.TabIndex = 1;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.btnEditSprite);
            this.panelTop.Controls.Add(this.cbSpriteGroups);
            this.panelTop.Controls.Add(this.lblGroup);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Location = new Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(960, 41);
            this.panelTop.TabIndex = 0;
            // 
            // lblGroup
            // 
            this.lblGroup.AutoSize = true;
            this.lblGroup.Location = new Point(12, 15);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new Size(66, 13);
            this.lblGroup.TabIndex = 0;
            this.lblGroup.Text = "Sprite Group";
            // 
            // cbSpriteGroups
            // 
            this.cbSpriteGroups.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSpriteGroups.FormattingEnabled = true;
            this.cbSpriteGroups.Location = new Point(84, 12);
            this.cbSpriteGroups.Name = "cbSpriteGroups";
            this.cbSpriteGroups.Size = new Size(200, 21);
            this.cbSpriteGroups.TabIndex = 1;
            this.cbSpriteGroups.SelectionChangeCommitted += new EventHandler(this.cbSpriteGroups_SelectionChangeCommitted);
            // 
            // btnEditSprite
            // 
            this.btnEditSprite.Enabled = false;
            this.btnEditSprite.Location = new Point(300, 11);
            this.btnEditSprite.Name = "btnEditSprite";
            this.btnEditSprite.Size = new Size(90, 23);
            this.btnEditSprite.TabIndex = 2;
            this.btnEditSprite.Text = "Edit Sprite";
            this.btnEditSprite.UseVisualStyleBackColor = true;
            this.btnEditSprite.Click += new EventHandler(this.btnEditSprite_Click);
            // 
            // panelPreview
            // 
            this.panelPreview.AutoScroll = true;
            this.panelPreview.Controls.Add(this.pbPreview);
            this.panelPreview.Controls.Add(this.lblSprite);
            this.panelPreview.Dock = DockStyle.Right;
            this.panelPreview.Location = new Point(660, 41);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Size = new Size(300, 520);
            this.panelPreview.TabIndex = 2;
            // 
            // lblSprite
            // 
            this.lblSprite.Dock = DockStyle.Top;
            this.lblSprite.Location = new Point(0, 0);
            this.lblSprite.Name = "lblSprite";
            this.lblSprite.Size = new Size(300, 20);
            this.lblSprite.TabIndex = 0;
            this.lblSprite.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pbPreview
            // 
            this.pbPreview.Location = new Point(0, 20);
            this.pbPreview.Name = "pbPreview";
            this.pbPreview.Size = new Size(300, 300);
            this.pbPreview.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pbPreview.TabIndex = 1;
            this.pbPreview.TabStop = false;
            // 
            // FormSpriteViewer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(960, 561);
            this.Controls.Add(this.panelBase);
            this.Controls.Add(this.panelPreview);
            this.Controls.Add(this.panelTop);
            this.Name = "FormSpriteViewer";
            this.Text = "Sprite Viewer";
            this.panelBase.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
