/*
 * Hosts a sprite panel under a toolbar and links the toolbar's zoom, center, collision-option and
 * mode controls to that panel. The game-spec constructor builds the designer controls first. It
 * then wires the toolbar, sets the panel to the fixed-middle position at 1.0 zoom, and forwards
 * the panel's collision-index changes and clsn relay to the base viewer. A small struct pairs a
 * collision index with a type string.
 */
using System.Windows.Forms;
using ObreLor.Controls.Sprites;
using ObreLor.Forms.Base;
using System.Drawing;
using ObreLor.GameData;


namespace ObreLor.Forms.Sprites
{
    public class ExternalSpriteViewer : BaseSpriteViewer
    {
        /// <summary>
        /// Exposes the designer-created panel to the base class; it is null until
        /// InitializeComponent has run.
        /// </summary>
        public override SpritePanel Panel { get { return spritePanel; } }

        /// <summary>
        /// Builds only the designer controls, with no game spec, toolbar wiring or panel setup.
        /// </summary>
        public ExternalSpriteViewer()
        {
            InitializeComponent();
        }

        public ExternalSpriteViewer(GameSpec gameSpec) : base(gameSpec)
        {
            // Must come first, because InitializeToolbar and the Panel calls below go through
            // spritePanel, which InitializeComponent creates.
            InitializeComponent();

            InitializeToolbar();


            Panel.SetPositionMode(PositionMode.FixedMiddle);
            Panel.SetZoom(1.0);

            // register collision index change
            Panel.OnCollisionIndexChanged = OnCollisionIndexChanged;

            // register clsn relay
            ClsnRelay = Panel.ClsnRelay;
        }

        private void InitializeToolbar()
        {
            // The panel does the binding; this form adds no click handlers of its own for these
            // buttons.
            Panel.AssignSpritePanelButton(SpritePanelCommand.ZoomIn, tsbZoomIn);
            Panel.AssignSpritePanelButton(SpritePanelCommand.ZoomOut, tsbZoomOut);
            Panel.AssignSpritePanelButton(SpritePanelCommand.ResetZoom, tsbZoom100);
            Panel.AssignSpritePanelButton(SpritePanelCommand.Center, tsbCenter);

            // The designer leaves this button disabled, so only its checked state is synced from
            // the panel here.
            tsbToggleSpriteOutline.Checked = Panel.DrawSpriteOutline;

            fixedCenterToolStripMenuItem.Click += (x, y) => Panel.ToggleFixed();
            // The check mark is read from the panel each time the drop-down opens, so it matches
            // the current mode however that mode was last changed.
            toolStripSplitButton1.DropDownOpening += (x, y) => fixedCenterToolStripMenuItem.Checked = Panel.PositionMode == PositionMode.FixedMiddle;

            Panel.AssignSpritePanelButton(SpritePanelCommand.CollisionOption, btnClsnCmd);
            Panel.AssignSpritePanelButton(SpritePanelCommand.Clsn1, btnClsnOpt1);
            Panel.AssignSpritePanelButton(SpritePanelCommand.Clsn2, btnClsnOpt2);
            Panel.AssignSpritePanelButton(SpritePanelCommand.Clsn3, btnClsnOpt3);
            Panel.AssignSpritePanelButton(SpritePanelCommand.Clsn4, btnClsnOpt4);
            Panel.AssignSpritePanelButton(SpritePanelCommand.Clsn5, btnClsnOpt5);
            Panel.AssignSpritePanelButton(SpritePanelCommand.Clsn6, btnClsnOpt6);

            // Each tag takes the second element of the matching entry, so AllCollisionIndexNames
            // needs at least six entries of at least two elements each, or the indexing fails.
            btnClsnOpt1.Tag = gameSpec.UnitSpec.AllCollisionIndexNames[0][1];
            btnClsnOpt2.Tag = gameSpec.UnitSpec.AllCollisionIndexNames[1][1];
            btnClsnOpt3.Tag = gameSpec.UnitSpec.AllCollisionIndexNames[2][1];
            btnClsnOpt4.Tag = gameSpec.UnitSpec.AllCollisionIndexNames[3][1];
            btnClsnOpt5.Tag = gameSpec.UnitSpec.AllCollisionIndexNames[4][1];
            btnClsnOpt6.Tag = gameSpec.UnitSpec.AllCollisionIndexNames[5][1];
            // Called only once all six option buttons are bound and tagged.
            Panel.UpdateCollisionOption(btnClsnCmd);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExternalSpriteViewer));
            this.spritePanel = new ObreLor.Controls.Sprites.SpritePanel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbZoomOut = new System.Windows.Forms.ToolStripButton();
            this.tsbZoomIn = new System.Windows.Forms.ToolStripButton();
            this.tsbZoom100 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnClsnCmd = new System.Windows.Forms.ToolStripButton();
            this.btnClsnOpt1 = new System.Windows.Forms.ToolStripButton();
            this.btnClsnOpt2 = new System.Windows.Forms.ToolStripButton();
            this.btnClsnOpt3 = new System.Windows.Forms.ToolStripButton();
            this.btnClsnOpt4 = new System.Windows.Forms.ToolStripButton();
            this.btnClsnOpt5 = new System.Windows.Forms.ToolStripButton();
            this.btnClsnOpt6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tslOutline = new System.Windows.Forms.ToolStripLabel();
            this.tsbToggleSpriteOutline = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCenter = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.fixedCenterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // spritePanel
            // 
            this.spritePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spritePanel.Location = new System.Drawing.Point(0, 25);
            this.spritePanel.Name = "spritePanel";
            this.spritePanel.ShowAxis = true;
            this.spritePanel.Size = new System.Drawing.Size(673, 431);
            this.spritePanel.TabIndex = 6;
            this.spritePanel.Text = "spritePanel1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.AllowMerge = false;
            this.toolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbZoomOut,
            this.tsbZoomIn,
            this.tsbZoom100,
            this.toolStripSeparator2,
            this.btnClsnCmd,
            this.btnClsnOpt1,
            this.btnClsnOpt2,
            this.btnClsnOpt3,
            this.btnClsnOpt4,
            this.btnClsnOpt5,
            this.btnClsnOpt6,
            this.toolStripSeparator4,
            this.tslOutline,
            this.tsbToggleSpriteOutline,
            this.toolStripSeparator1,
            this.tsbCenter,
            this.toolStripSeparator3,
            this.toolStripSplitButton1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(673, 25);
            this.toolStrip1.TabIndex = 7;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbZoomOut
            // 
            this.tsbZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("tsbZoomOut.Image")));
            this.tsbZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomOut.Name = "tsbZoomOut";
            this.tsbZoomOut.Size = new System.Drawing.Size(23, 22);
            this.tsbZoomOut.Text = "Z-";
            // 
            // tsbZoomIn
            // 
            this.tsbZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("tsbZoomIn.Image")));
            this.tsbZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomIn.Name = "tsbZoomIn";
            this.tsbZoomIn.Size = new System.Drawing.Size(26, 22);
            this.tsbZoomIn.Text = "Z+";
            // 
            // tsbZoom100
            // 
            this.tsbZoom100.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbZoom100.Image = ((System.Drawing.Image)(resources.GetObject("tsbZoom100.Image")));
            this.tsbZoom100.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoom100.Name = "tsbZoom100";
            this.tsbZoom100.Size = new System.Drawing.Size(39, 22);
            this.tsbZoom100.Text = "100%";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnClsnCmd
            // 
            this.btnClsnCmd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClsnCmd.Image = ((System.Drawing.Image)(resources.GetObject("btnClsnCmd.Image")));
            this.btnClsnCmd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClsnCmd.Name = "btnClsnCmd";
            this.btnClsnCmd.Size = new System.Drawing.Size(47, 22);
            this.btnClsnCmd.Text = "Inflate:";
            // 
            // btnClsnOpt1
            // 
            this.btnClsnOpt1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClsnOpt1.Image = ((System.Drawing.Image)(resources.GetObject("btnClsnOpt1.Image")));
            this.btnClsnOpt1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClsnOpt1.Name = "btnClsnOpt1";
            this.btnClsnOpt1.Size = new System.Drawing.Size(23, 22);
            this.btnClsnOpt1.Text = "B";
            // 
            // btnClsnOpt2
            // 
            this.btnClsnOpt2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClsnOpt2.Image = ((System.Drawing.Image)(resources.GetObject("btnClsnOpt2.Image")));
            this.btnClsnOpt2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClsnOpt2.Name = "btnClsnOpt2";
            this.btnClsnOpt2.Size = new System.Drawing.Size(23, 22);
            this.btnClsnOpt2.Text = "Hi";
            // 
            // btnClsnOpt3
            // 
            this.btnClsnOpt3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClsnOpt3.Image = ((System.Drawing.Image)(resources.GetObject("btnClsnOpt3.Image")));
            this.btnClsnOpt3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClsnOpt3.Name = "btnClsnOpt3";
            this.btnClsnOpt3.Size = new System.Drawing.Size(29, 22);
            this.btnClsnOpt3.Text = "Md";
            // 
            // btnClsnOpt4
            // 
            this.btnClsnOpt4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClsnOpt4.Image = ((System.Drawing.Image)(resources.GetObject("btnClsnOpt4.Image")));
            this.btnClsnOpt4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClsnOpt4.Name = "btnClsnOpt4";
            this.btnClsnOpt4.Size = new System.Drawing.Size(28, 22);
            this.btnClsnOpt4.Text = "LW";
            // 
            // btnClsnOpt5
            // 
            this.btnClsnOpt5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClsnOpt5.Image = ((System.Drawing.Image)(resources.GetObject("btnClsnOpt5.Image")));
            this.btnClsnOpt5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClsnOpt5.Name = "btnClsnOpt5";
            this.btnClsnOpt5.Size = new System.Drawing.Size(29, 22);
            this.btnClsnOpt5.Text = "At2";
            // 
            // btnClsnOpt6
            // 
            this.btnClsnOpt6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClsnOpt6.Image = ((System.Drawing.Image)(resources.GetObject("btnClsnOpt6.Image")));
            this.btnClsnOpt6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClsnOpt6.Name = "btnClsnOpt6";
            this.btnClsnOpt6.Size = new System.Drawing.Size(29, 22);
            this.btnClsnOpt6.Text = "At2";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tslOutline
            // 
            this.tslOutline.Enabled = false;
            this.tslOutline.Name = "tslOutline";
            this.tslOutline.Size = new System.Drawing.Size(52, 22);
            this.tslOutline.Text = "Outline :";
            // 
            // tsbToggleSpriteOutline
            // 
            this.tsbToggleSpriteOutline.CheckOnClick = true;
            this.tsbToggleSpriteOutline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbToggleSpriteOutline.Enabled = false;
            this.tsbToggleSpriteOutline.Image = ((System.Drawing.Image)(resources.GetObject("tsbToggleSpriteOutline.Image")));
            this.tsbToggleSpriteOutline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbToggleSpriteOutline.Name = "tsbToggleSpriteOutline";
            this.tsbToggleSpriteOutline.Size = new System.Drawing.Size(41, 22);
            this.tsbToggleSpriteOutline.Text = "Sprite";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCenter
            // 
            this.tsbCenter.CheckOnClick = true;
            this.tsbCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbCenter.Image = ((System.Drawing.Image)(resources.GetObject("tsbCenter.Image")));
            this.tsbCenter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCenter.Name = "tsbCenter";
            this.tsbCenter.Size = new System.Drawing.Size(46, 22);
            this.tsbCenter.Text = "Center";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fixedCenterToolStripMenuItem});
            this.toolStripSplitButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton1.Image")));
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(54, 22);
            this.toolStripSplitButton1.Text = "Mode";
            // 
            // fixedCenterToolStripMenuItem
            // 
            this.fixedCenterToolStripMenuItem.CheckOnClick = true;
            this.fixedCenterToolStripMenuItem.Name = "fixedCenterToolStripMenuItem";
            this.fixedCenterToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.fixedCenterToolStripMenuItem.Text = "Fixed Center";
            // 
            // ExternalSpriteViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(673, 456);
            this.Controls.Add(this.spritePanel);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ExternalSpriteViewer";
            this.Text = "Sprite Viewer";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private SpritePanel spritePanel;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbZoomOut;
        private ToolStripButton tsbZoomIn;
        private ToolStripButton tsbZoom100;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btnClsnOpt2;
        private ToolStripButton btnClsnOpt3;
        private ToolStripButton btnClsnOpt4;
        private ToolStripButton btnClsnOpt5;
        private ToolStripButton btnClsnOpt6;
        private ToolStripButton btnClsnOpt1;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripLabel tslOutline;
        private ToolStripButton tsbToggleSpriteOutline;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbCenter;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSplitButton toolStripSplitButton1;
        private ToolStripMenuItem fixedCenterToolStripMenuItem;
        private ToolStripButton btnClsnCmd;
        #endregion
    }

    /// <summary>
    /// Pairs a collision index with a type string.
    /// </summary>
    public struct CollisionIndexExt
    {
        public int index;
        public string type;

        public CollisionIndexExt(int newIndex, string newType)
        {
            index = newIndex;
            type = newType;
        }

        /// <summary>
        /// Returns a new value with the same index and type; the string reference is shared, and
        /// plain struct assignment gives an equal result.
        /// </summary>
        public CollisionIndexExt GetCopy()
        {
            return new CollisionIndexExt(index, type);
        }
    }
}
