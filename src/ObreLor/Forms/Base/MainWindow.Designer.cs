namespace ObreLor.Forms.Base
{
    partial class Main
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moOpen3SDir = new System.Windows.Forms.ToolStripMenuItem();
            this.moOpen2IDir = new System.Windows.Forms.ToolStripMenuItem();
            this.moOpenNGDir = new System.Windows.Forms.ToolStripMenuItem();
            this.moOpenJOJOBA = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.placeholderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveCombinedRomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSplitRomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveCombinedDecryptedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemPreferences = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modifyActionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSpritesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modifyCharacterPaletteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spriteInjectorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spriteModifierToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modificationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundSurfaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debuggingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemOpenDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.spriteTileTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openTestFormToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.baseSpriteTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dumpTemporarySpaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.btnSelectNG = new System.Windows.Forms.ToolStripButton();
            this.btnSelect2I = new System.Windows.Forms.ToolStripButton();
            this.btnSelect3S = new System.Windows.Forms.ToolStripButton();
            this.btnSelectJJBA = new System.Windows.Forms.ToolStripButton();
            this.btnSelectProject = new System.Windows.Forms.ToolStripButton();
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnActionWorkshop = new System.Windows.Forms.ToolStripButton();
            this.btnPaletteWorkshop = new System.Windows.Forms.ToolStripButton();
            this.btnSpriteViewer = new System.Windows.Forms.ToolStripButton();
            this.menuStripMain.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.debuggingToolStripMenuItem,
            this.aboutToolStripMenuItem2});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(1129, 24);
            this.menuStripMain.TabIndex = 1;
            this.menuStripMain.Text = "ObreLor 0.01";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.toolStripSeparator1,
            this.closeToolStripMenuItem,
            this.toolStripSeparator3,
            this.saveToolStripMenuItem,
            this.placeholderToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.OnFileDropDownOpening);
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.projectToolStripMenuItem});
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.newToolStripMenuItem.Text = "New";
            // 
            // projectToolStripMenuItem
            // 
            this.projectToolStripMenuItem.Name = "projectToolStripMenuItem";
            this.projectToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.projectToolStripMenuItem.Text = "&Project";
            this.projectToolStripMenuItem.Click += new System.EventHandler(this.projectToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openProjectToolStripMenuItem,
            this.moOpen3SDir,
            this.moOpen2IDir,
            this.moOpenNGDir,
            this.moOpenJOJOBA});
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.openToolStripMenuItem.Text = "&Open";
            this.openToolStripMenuItem.DropDownOpening += new System.EventHandler(this.OnOpenDropDownOpening);
            // 
            // openProjectToolStripMenuItem
            // 
            this.openProjectToolStripMenuItem.Name = "openProjectToolStripMenuItem";
            this.openProjectToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.openProjectToolStripMenuItem.Text = "Open Project";
            this.openProjectToolStripMenuItem.Click += new System.EventHandler(this.openProjectToolStripMenuItem_Click);
            // 
            // moOpen3SDir
            // 
            this.moOpen3SDir.Enabled = false;
            this.moOpen3SDir.Name = "moOpen3SDir";
            this.moOpen3SDir.Size = new System.Drawing.Size(231, 22);
            this.moOpen3SDir.Text = "Open 3rd Strike";
            this.moOpen3SDir.Click += new System.EventHandler(this.MenuOpen3S);
            // 
            // moOpen2IDir
            // 
            this.moOpen2IDir.Enabled = false;
            this.moOpen2IDir.Name = "moOpen2IDir";
            this.moOpen2IDir.Size = new System.Drawing.Size(231, 22);
            this.moOpen2IDir.Text = "Open 2nd Impact";
            this.moOpen2IDir.Click += new System.EventHandler(this.moOpen2IDir_Click);
            // 
            // moOpenNGDir
            // 
            this.moOpenNGDir.Enabled = false;
            this.moOpenNGDir.Name = "moOpenNGDir";
            this.moOpenNGDir.Size = new System.Drawing.Size(231, 22);
            this.moOpenNGDir.Text = "Open New Generation";
            this.moOpenNGDir.Click += new System.EventHandler(this.moOpenNGDir_Click);
            // 
            // moOpenJOJOBA
            // 
            this.moOpenJOJOBA.Name = "moOpenJOJOBA";
            this.moOpenJOJOBA.Size = new System.Drawing.Size(231, 22);
            this.moOpenJOJOBA.Text = "Open Jojo\'s Bizarre Adventure";
            this.moOpenJOJOBA.Click += new System.EventHandler(this.moOpenJOJOBA_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(111, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.closeToolStripMenuItem.Text = "&Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.OnClose);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(111, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.OnSave);
            // 
            // placeholderToolStripMenuItem
            // 
            this.placeholderToolStripMenuItem.Name = "placeholderToolStripMenuItem";
            this.placeholderToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.placeholderToolStripMenuItem.Text = "Save &As";
            this.placeholderToolStripMenuItem.Click += new System.EventHandler(this.placeholderToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveCombinedRomToolStripMenuItem,
            this.saveSplitRomToolStripMenuItem,
            this.saveCombinedDecryptedToolStripMenuItem});
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.saveAsToolStripMenuItem.Text = "Save &As";
            this.saveAsToolStripMenuItem.DropDownOpening += new System.EventHandler(this.saveAsToolStripMenuItem_DropDownOpening);
            // 
            // saveCombinedRomToolStripMenuItem
            // 
            this.saveCombinedRomToolStripMenuItem.Name = "saveCombinedRomToolStripMenuItem";
            this.saveCombinedRomToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.saveCombinedRomToolStripMenuItem.Text = "&Combined Rom";
            this.saveCombinedRomToolStripMenuItem.Click += new System.EventHandler(this.OnSaveAsCombined);
            // 
            // saveSplitRomToolStripMenuItem
            // 
            this.saveSplitRomToolStripMenuItem.Name = "saveSplitRomToolStripMenuItem";
            this.saveSplitRomToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.saveSplitRomToolStripMenuItem.Text = "&Split Rom";
            this.saveSplitRomToolStripMenuItem.Click += new System.EventHandler(this.OnSaveAsSplit);
            // 
            // saveCombinedDecryptedToolStripMenuItem
            // 
            this.saveCombinedDecryptedToolStripMenuItem.Name = "saveCombinedDecryptedToolStripMenuItem";
            this.saveCombinedDecryptedToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.saveCombinedDecryptedToolStripMenuItem.Text = "Combined Rom ( &Decrypted )";
            this.saveCombinedDecryptedToolStripMenuItem.Click += new System.EventHandler(this.OnSaveAsCombinedDecrypted);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(111, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.OnClickExit);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemPreferences});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // menuItemPreferences
            // 
            this.menuItemPreferences.Name = "menuItemPreferences";
            this.menuItemPreferences.Size = new System.Drawing.Size(135, 22);
            this.menuItemPreferences.Text = "&Preferences";
            this.menuItemPreferences.Click += new System.EventHandler(this.menuItemPreferences_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.modifyActionToolStripMenuItem,
            this.viewSpritesToolStripMenuItem,
            this.modifyCharacterPaletteToolStripMenuItem,
            this.spriteInjectorToolStripMenuItem,
            this.spriteModifierToolStripMenuItem,
            this.modificationsToolStripMenuItem,
            this.backgroundSurfaceToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            this.toolsToolStripMenuItem.DropDownOpening += new System.EventHandler(this.OnOpeningTools);
            // 
            // modifyActionToolStripMenuItem
            // 
            this.modifyActionToolStripMenuItem.Name = "modifyActionToolStripMenuItem";
            this.modifyActionToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.modifyActionToolStripMenuItem.Text = "&Action Workshop";
            this.modifyActionToolStripMenuItem.Click += new System.EventHandler(this.OnOpenModifyAction);
            // 
            // viewSpritesToolStripMenuItem
            // 
            this.viewSpritesToolStripMenuItem.Name = "viewSpritesToolStripMenuItem";
            this.viewSpritesToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.viewSpritesToolStripMenuItem.Text = "&Sprite Viewer";
            this.viewSpritesToolStripMenuItem.Click += new System.EventHandler(this.viewSpritesToolStripMenuItem_Click);
            // 
            // modifyCharacterPaletteToolStripMenuItem
            // 
            this.modifyCharacterPaletteToolStripMenuItem.Name = "modifyCharacterPaletteToolStripMenuItem";
            this.modifyCharacterPaletteToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.modifyCharacterPaletteToolStripMenuItem.Text = "&Palette Workshop";
            this.modifyCharacterPaletteToolStripMenuItem.Click += new System.EventHandler(this.modifyCharacterPaletteToolStripMenuItem_Click);
            // 
            // spriteInjectorToolStripMenuItem
            // 
            this.spriteInjectorToolStripMenuItem.Name = "spriteInjectorToolStripMenuItem";
            this.spriteInjectorToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.spriteInjectorToolStripMenuItem.Text = "Sprite &Injector";
            this.spriteInjectorToolStripMenuItem.Visible = false;
            // 
            // spriteModifierToolStripMenuItem
            // 
            this.spriteModifierToolStripMenuItem.Name = "spriteModifierToolStripMenuItem";
            this.spriteModifierToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.spriteModifierToolStripMenuItem.Text = "Sprite &Modifier";
            this.spriteModifierToolStripMenuItem.Visible = false;
            // 
            // modificationsToolStripMenuItem
            // 
            this.modificationsToolStripMenuItem.Name = "modificationsToolStripMenuItem";
            this.modificationsToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.modificationsToolStripMenuItem.Text = "Game &Modifications";
            this.modificationsToolStripMenuItem.Click += new System.EventHandler(this.modificationsToolStripMenuItem_Click);
            // 
            // backgroundSurfaceToolStripMenuItem
            // 
            this.backgroundSurfaceToolStripMenuItem.Name = "backgroundSurfaceToolStripMenuItem";
            this.backgroundSurfaceToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.backgroundSurfaceToolStripMenuItem.Text = "&Background Surface";
            this.backgroundSurfaceToolStripMenuItem.Click += new System.EventHandler(this.backgroundSurfaceToolStripMenuItem_Click);
            // 
            // debuggingToolStripMenuItem
            // 
            this.debuggingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemOpenDebug,
            this.spriteTileTestToolStripMenuItem,
            this.openTestFormToolStripMenuItem,
            this.baseSpriteTestToolStripMenuItem,
            this.dumpTemporarySpaceToolStripMenuItem});
            this.debuggingToolStripMenuItem.Name = "debuggingToolStripMenuItem";
            this.debuggingToolStripMenuItem.Size = new System.Drawing.Size(78, 20);
            this.debuggingToolStripMenuItem.Text = "&Debugging";
            this.debuggingToolStripMenuItem.Click += new System.EventHandler(this.debuggingToolStripMenuItem_Click);
            // 
            // menuItemOpenDebug
            // 
            this.menuItemOpenDebug.Name = "menuItemOpenDebug";
            this.menuItemOpenDebug.Size = new System.Drawing.Size(200, 22);
            this.menuItemOpenDebug.Text = "&Open Debug Menu";
            this.menuItemOpenDebug.Click += new System.EventHandler(this.menuItemOpenDebug_Click);
            // 
            // spriteTileTestToolStripMenuItem
            // 
            this.spriteTileTestToolStripMenuItem.Name = "spriteTileTestToolStripMenuItem";
            this.spriteTileTestToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.spriteTileTestToolStripMenuItem.Text = "SpriteTileTest";
            // 
            // openTestFormToolStripMenuItem
            // 
            this.openTestFormToolStripMenuItem.Name = "openTestFormToolStripMenuItem";
            this.openTestFormToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.openTestFormToolStripMenuItem.Text = "Open Test Form";
            // 
            // baseSpriteTestToolStripMenuItem
            // 
            this.baseSpriteTestToolStripMenuItem.Name = "baseSpriteTestToolStripMenuItem";
            this.baseSpriteTestToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.baseSpriteTestToolStripMenuItem.Text = "&Base Sprite Test";
            this.baseSpriteTestToolStripMenuItem.Click += new System.EventHandler(this.baseSpriteTestToolStripMenuItem_Click);
            // 
            // dumpTemporarySpaceToolStripMenuItem
            // 
            this.dumpTemporarySpaceToolStripMenuItem.Name = "dumpTemporarySpaceToolStripMenuItem";
            this.dumpTemporarySpaceToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.dumpTemporarySpaceToolStripMenuItem.Text = "Dump Temporary Space";
            this.dumpTemporarySpaceToolStripMenuItem.Click += new System.EventHandler(this.dumpTemporarySpaceToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem2
            // 
            this.aboutToolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem3});
            this.aboutToolStripMenuItem2.Name = "aboutToolStripMenuItem2";
            this.aboutToolStripMenuItem2.Size = new System.Drawing.Size(44, 20);
            this.aboutToolStripMenuItem2.Text = "&Help";
            this.aboutToolStripMenuItem2.Click += new System.EventHandler(this.aboutToolStripMenuItem2_Click);
            // 
            // aboutToolStripMenuItem3
            // 
            this.aboutToolStripMenuItem3.Name = "aboutToolStripMenuItem3";
            this.aboutToolStripMenuItem3.Size = new System.Drawing.Size(107, 22);
            this.aboutToolStripMenuItem3.Text = "&About";
            this.aboutToolStripMenuItem3.Click += new System.EventHandler(this.aboutToolStripMenuItem3_Click);
            // 
            // toolStripMain
            // 
            this.toolStripMain.AutoSize = false;
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSelectNG,
            this.btnSelect2I,
            this.btnSelect3S,
            this.btnSelectJJBA,
            this.btnSelectProject});
            this.toolStripMain.Location = new System.Drawing.Point(0, 24);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(1129, 32);
            this.toolStripMain.TabIndex = 3;
            this.toolStripMain.Text = "toolStrip1";
            // 
            // btnSelectNG
            // 
            this.btnSelectNG.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSelectNG.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelectNG.Name = "btnSelectNG";
            this.btnSelectNG.Size = new System.Drawing.Size(96, 29);
            this.btnSelectNG.Text = "New Generation";
            this.btnSelectNG.Click += new System.EventHandler(this.OnClickSelectNG);
            // 
            // btnSelect2I
            // 
            this.btnSelect2I.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSelect2I.Image = global::ObreLor.Properties.Resources.II;
            this.btnSelect2I.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelect2I.Name = "btnSelect2I";
            this.btnSelect2I.Size = new System.Drawing.Size(71, 29);
            this.btnSelect2I.Text = "2nd Impact";
            this.btnSelect2I.Click += new System.EventHandler(this.OnClickSelect2I);
            // 
            // btnSelect3S
            // 
            this.btnSelect3S.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelect3S.Name = "btnSelect3S";
            this.btnSelect3S.Size = new System.Drawing.Size(60, 29);
            this.btnSelect3S.Text = "3rd Strike";
            this.btnSelect3S.Click += new System.EventHandler(this.OnClickSelect3S);
            // 
            // btnSelectJJBA
            // 
            this.btnSelectJJBA.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSelectJJBA.Image = global::ObreLor.Properties.Resources.j;
            this.btnSelectJJBA.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelectJJBA.Name = "btnSelectJJBA";
            this.btnSelectJJBA.Size = new System.Drawing.Size(136, 29);
            this.btnSelectJJBA.Text = "Jojo\'s Bizarre Adventure";
            this.btnSelectJJBA.Click += new System.EventHandler(this.btnSelectJJBA_Click);
            // 
            // btnSelectProject
            // 
            this.btnSelectProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSelectProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelectProject.Name = "btnSelectProject";
            this.btnSelectProject.Size = new System.Drawing.Size(48, 29);
            this.btnSelectProject.Text = "Project";
            this.btnSelectProject.Click += new System.EventHandler(this.btnSelectProject_Click);
            // 
            // statusStripMain
            // 
            this.statusStripMain.Location = new System.Drawing.Point(0, 519);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStripMain.Size = new System.Drawing.Size(1129, 22);
            this.statusStripMain.TabIndex = 6;
            this.statusStripMain.Text = "statusStrip1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnActionWorkshop,
            this.btnPaletteWorkshop,
            this.btnSpriteViewer});
            this.toolStrip1.Location = new System.Drawing.Point(0, 56);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(1129, 25);
            this.toolStrip1.TabIndex = 8;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnActionWorkshop
            // 
            this.btnActionWorkshop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnActionWorkshop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnActionWorkshop.Name = "btnActionWorkshop";
            this.btnActionWorkshop.Size = new System.Drawing.Size(103, 22);
            this.btnActionWorkshop.Text = "Action Workshop";
            this.btnActionWorkshop.Click += new System.EventHandler(this.btnActionWorkshop_Click);
            // 
            // btnPaletteWorkshop
            // 
            this.btnPaletteWorkshop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPaletteWorkshop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPaletteWorkshop.Name = "btnPaletteWorkshop";
            this.btnPaletteWorkshop.Size = new System.Drawing.Size(104, 22);
            this.btnPaletteWorkshop.Text = "Palette Workshop";
            this.btnPaletteWorkshop.Click += new System.EventHandler(this.btnPaletteWorkshop_Click);
            // 
            // btnSpriteViewer
            // 
            this.btnSpriteViewer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSpriteViewer.Image = ((System.Drawing.Image)(resources.GetObject("btnSpriteViewer.Image")));
            this.btnSpriteViewer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSpriteViewer.Name = "btnSpriteViewer";
            this.btnSpriteViewer.Size = new System.Drawing.Size(98, 22);
            this.btnSpriteViewer.Text = "Sprite Workshop";
            this.btnSpriteViewer.Click += new System.EventHandler(this.btnSpriteWorkshop_Click);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1129, 541);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.menuStripMain);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "Main";
            this.Text = "ObreLor 0.03";
            this.Load += new System.EventHandler(this.OptionSelect_Load);
            this.Shown += new System.EventHandler(this.OnShown);
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuItemPreferences;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modifyActionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnSelectNG;
        private System.Windows.Forms.ToolStripButton btnSelect2I;
        private System.Windows.Forms.ToolStripButton btnSelect3S;
        private System.Windows.Forms.ToolStripMenuItem saveCombinedRomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveSplitRomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewSpritesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem debuggingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modifyCharacterPaletteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem projectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem placeholderToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnSelectProject;
        private System.Windows.Forms.ToolStripMenuItem moOpenJOJOBA;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem menuItemOpenDebug;
        private System.Windows.Forms.ToolStripMenuItem saveCombinedDecryptedToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnSelectJJBA;
        private System.Windows.Forms.ToolStripMenuItem spriteTileTestToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStripMain;
        private System.Windows.Forms.ToolStripMenuItem openTestFormToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnActionWorkshop;
        private System.Windows.Forms.ToolStripButton btnSpriteViewer;
        private System.Windows.Forms.ToolStripButton btnPaletteWorkshop;
        private System.Windows.Forms.ToolStripMenuItem modificationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backgroundSurfaceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem baseSpriteTestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem spriteInjectorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem spriteModifierToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moOpen3SDir;
        private System.Windows.Forms.ToolStripMenuItem moOpen2IDir;
        private System.Windows.Forms.ToolStripMenuItem moOpenNGDir;
        private System.Windows.Forms.ToolStripMenuItem dumpTemporarySpaceToolStripMenuItem;
    }
}
