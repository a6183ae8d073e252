namespace ObreLor.Forms.Palettes.Jojo {
    partial class UnitPaletteWorkshop {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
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
        private void InitializeComponent() {
            this.cbSelectColor = new System.Windows.Forms.ComboBox();
            this.lblSelectColor = new System.Windows.Forms.Label();
            this.cbUnit = new System.Windows.Forms.ComboBox();
            this.lblSelectUnit = new System.Windows.Forms.Label();
            this.panelPrimary = new System.Windows.Forms.Panel();
            this.graphicsToolbar = new ObreLor.Controls.GraphicsToolbar();
            this.spritePanel = new ObreLor.Controls.Sprites.SpritePanel();
            this.panelFooter = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnCenterSprite = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnNudgeRight = new System.Windows.Forms.Button();
            this.btnNudgeLeft = new System.Windows.Forms.Button();
            this.btnNudgeUp = new System.Windows.Forms.Button();
            this.btnNudgeDown = new System.Windows.Forms.Button();
            this.cbFlipSpriteY = new System.Windows.Forms.CheckBox();
            this.cbFlipSpriteX = new System.Windows.Forms.CheckBox();
            this.chkMoveSprites = new System.Windows.Forms.CheckBox();
            this.cbPalettes = new System.Windows.Forms.ComboBox();
            this.lbSprites = new System.Windows.Forms.CheckedListBox();
            this.lblPalette = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnLoadPalette = new System.Windows.Forms.Button();
            this.tbR = new System.Windows.Forms.TextBox();
            this.trackG = new ObreLor.Controls.CustomTrackbar();
            this.btnChooseColor = new System.Windows.Forms.Button();
            this.trackB = new ObreLor.Controls.CustomTrackbar();
            this.lblG = new System.Windows.Forms.Label();
            this.trackR = new ObreLor.Controls.CustomTrackbar();
            this.lblB = new System.Windows.Forms.Label();
            this.lblR = new System.Windows.Forms.Label();
            this.tbG = new System.Windows.Forms.TextBox();
            this.rbHSL = new System.Windows.Forms.RadioButton();
            this.rbRGB = new System.Windows.Forms.RadioButton();
            this.tbB = new System.Windows.Forms.TextBox();
            this.btnRemoveSprite = new System.Windows.Forms.Button();
            this.gbPalette = new System.Windows.Forms.GroupBox();
            this.paletteControl = new ObreLor.Controls.PaletteControl();
            this.btnAddSprite = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnRemovePalette = new System.Windows.Forms.Button();
            this.btnAddPalette = new System.Windows.Forms.Button();
            this.directoryEntry1 = new System.DirectoryServices.DirectoryEntry();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblRefGroup = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.btnRemoveDesc = new System.Windows.Forms.Button();
            this.btnAddNewDesc = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnRemoveRefGroup = new System.Windows.Forms.Button();
            this.btnAddRefGroup = new System.Windows.Forms.Button();
            this.panelSelectorContainer = new System.Windows.Forms.Panel();
            this.spriteSelector = new ObreLor.Controls.SpriteSelector();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportDescriptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importPaletteDescriptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelSideA = new System.Windows.Forms.Panel();
            this.panelPrimary.SuspendLayout();
            this.panelFooter.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbPalette.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panelSelectorContainer.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panelSideA.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbSelectColor
            // 
            this.cbSelectColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSelectColor.FormattingEnabled = true;
            this.cbSelectColor.Location = new System.Drawing.Point(40, 28);
            this.cbSelectColor.Name = "cbSelectColor";
            this.cbSelectColor.Size = new System.Drawing.Size(105, 21);
            this.cbSelectColor.TabIndex = 1;
            this.cbSelectColor.SelectedIndexChanged += new System.EventHandler(this.cbSelectColor_SelectedIndexChanged);
            // 
            // lblSelectColor
            // 
            this.lblSelectColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSelectColor.Location = new System.Drawing.Point(3, 25);
            this.lblSelectColor.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblSelectColor.Name = "lblSelectColor";
            this.lblSelectColor.Size = new System.Drawing.Size(31, 22);
            this.lblSelectColor.TabIndex = 6;
            this.lblSelectColor.Text = "Color";
            this.lblSelectColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbUnit
            // 
            this.cbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnit.FormattingEnabled = true;
            this.cbUnit.Location = new System.Drawing.Point(40, 3);
            this.cbUnit.Name = "cbUnit";
            this.cbUnit.Size = new System.Drawing.Size(105, 21);
            this.cbUnit.TabIndex = 1;
            this.cbUnit.SelectionChangeCommitted += new System.EventHandler(this.cbUnit_SelectionChangeCommitted);
            // 
            // lblSelectUnit
            // 
            this.lblSelectUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSelectUnit.Location = new System.Drawing.Point(3, 3);
            this.lblSelectUnit.Margin = new System.Windows.Forms.Padding(3);
            this.lblSelectUnit.Name = "lblSelectUnit";
            this.lblSelectUnit.Size = new System.Drawing.Size(31, 19);
            this.lblSelectUnit.TabIndex = 1;
            this.lblSelectUnit.Text = "Unit";
            this.lblSelectUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelPrimary
            // 
            this.panelPrimary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelPrimary.Controls.Add(this.spritePanel);
            this.panelPrimary.Controls.Add(this.graphicsToolbar);
            this.panelPrimary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPrimary.Location = new System.Drawing.Point(224, 24);
            this.panelPrimary.Name = "panelPrimary";
            this.panelPrimary.Size = new System.Drawing.Size(1055, 540);
            this.panelPrimary.TabIndex = 1;
            // 
            // graphicsToolbar
            // 
            this.graphicsToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.graphicsToolbar.Location = new System.Drawing.Point(0, 0);
            this.graphicsToolbar.Name = "graphicsToolbar";
            this.graphicsToolbar.Size = new System.Drawing.Size(1053, 25);
            this.graphicsToolbar.TabIndex = 1;
            // 
            // spritePanel
            // 
            this.spritePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spritePanel.Location = new System.Drawing.Point(0, 25);
            this.spritePanel.Name = "spritePanel";
            this.spritePanel.ShowAxis = true;
            this.spritePanel.Size = new System.Drawing.Size(1053, 513);
            this.spritePanel.TabIndex = 0;
            this.spritePanel.Text = "spritePanel";
            // 
            // panelFooter
            // 
            this.panelFooter.Controls.Add(this.groupBox2);
            this.panelFooter.Controls.Add(this.cbPalettes);
            this.panelFooter.Controls.Add(this.lbSprites);
            this.panelFooter.Controls.Add(this.lblPalette);
            this.panelFooter.Controls.Add(this.groupBox1);
            this.panelFooter.Controls.Add(this.btnRemoveSprite);
            this.panelFooter.Controls.Add(this.gbPalette);
            this.panelFooter.Controls.Add(this.btnAddSprite);
            this.panelFooter.Controls.Add(this.label1);
            this.panelFooter.Controls.Add(this.btnRemovePalette);
            this.panelFooter.Controls.Add(this.btnAddPalette);
            this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFooter.Location = new System.Drawing.Point(224, 564);
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Padding = new System.Windows.Forms.Padding(4);
            this.panelFooter.Size = new System.Drawing.Size(1055, 183);
            this.panelFooter.TabIndex = 4;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnCenterSprite);
            this.groupBox2.Controls.Add(this.tableLayoutPanel2);
            this.groupBox2.Controls.Add(this.cbFlipSpriteY);
            this.groupBox2.Controls.Add(this.cbFlipSpriteX);
            this.groupBox2.Controls.Add(this.chkMoveSprites);
            this.groupBox2.Location = new System.Drawing.Point(708, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(184, 160);
            this.groupBox2.TabIndex = 37;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Options";
            // 
            // btnCenterSprite
            // 
            this.btnCenterSprite.Location = new System.Drawing.Point(96, 124);
            this.btnCenterSprite.Name = "btnCenterSprite";
            this.btnCenterSprite.Size = new System.Drawing.Size(80, 23);
            this.btnCenterSprite.TabIndex = 38;
            this.btnCenterSprite.Text = "Center Sprite";
            this.btnCenterSprite.UseVisualStyleBackColor = true;
            this.btnCenterSprite.Click += new System.EventHandler(this.btnCenterSprite_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel2.Controls.Add(this.btnNudgeRight, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnNudgeLeft, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnNudgeUp, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnNudgeDown, 1, 1);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(12, 100);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(75, 53);
            this.tableLayoutPanel2.TabIndex = 36;
            // 
            // btnNudgeRight
            // 
            this.btnNudgeRight.Location = new System.Drawing.Point(48, 24);
            this.btnNudgeRight.Margin = new System.Windows.Forms.Padding(0);
            this.btnNudgeRight.Name = "btnNudgeRight";
            this.btnNudgeRight.Size = new System.Drawing.Size(24, 24);
            this.btnNudgeRight.TabIndex = 1;
            this.btnNudgeRight.UseVisualStyleBackColor = true;
            // 
            // btnNudgeLeft
            // 
            this.btnNudgeLeft.Location = new System.Drawing.Point(0, 24);
            this.btnNudgeLeft.Margin = new System.Windows.Forms.Padding(0);
            this.btnNudgeLeft.Name = "btnNudgeLeft";
            this.btnNudgeLeft.Size = new System.Drawing.Size(24, 24);
            this.btnNudgeLeft.TabIndex = 3;
            this.btnNudgeLeft.UseVisualStyleBackColor = true;
            // 
            // btnNudgeUp
            // 
            this.btnNudgeUp.Location = new System.Drawing.Point(24, 0);
            this.btnNudgeUp.Margin = new System.Windows.Forms.Padding(0);
            this.btnNudgeUp.Name = "btnNudgeUp";
            this.btnNudgeUp.Size = new System.Drawing.Size(24, 24);
            this.btnNudgeUp.TabIndex = 2;
            this.btnNudgeUp.UseVisualStyleBackColor = true;
            // 
            // btnNudgeDown
            // 
            this.btnNudgeDown.Location = new System.Drawing.Point(24, 24);
            this.btnNudgeDown.Margin = new System.Windows.Forms.Padding(0);
            this.btnNudgeDown.Name = "btnNudgeDown";
            this.btnNudgeDown.Size = new System.Drawing.Size(24, 24);
            this.btnNudgeDown.TabIndex = 0;
            this.btnNudgeDown.UseVisualStyleBackColor = true;
            // 
            // cbFlipSpriteY
            // 
            this.cbFlipSpriteY.AutoSize = true;
            this.cbFlipSpriteY.Location = new System.Drawing.Point(12, 36);
            this.cbFlipSpriteY.Name = "cbFlipSpriteY";
            this.cbFlipSpriteY.Size = new System.Drawing.Size(82, 17);
            this.cbFlipSpriteY.TabIndex = 35;
            this.cbFlipSpriteY.Text = "Flip Sprite Y";
            this.cbFlipSpriteY.UseVisualStyleBackColor = true;
            this.cbFlipSpriteY.CheckedChanged += new System.EventHandler(this.cbFlipSpriteY_CheckedChanged);
            // 
            // cbFlipSpriteX
            // 
            this.cbFlipSpriteX.AutoSize = true;
            this.cbFlipSpriteX.Location = new System.Drawing.Point(12, 20);
            this.cbFlipSpriteX.Name = "cbFlipSpriteX";
            this.cbFlipSpriteX.Size = new System.Drawing.Size(82, 17);
            this.cbFlipSpriteX.TabIndex = 33;
            this.cbFlipSpriteX.Text = "Flip Sprite X";
            this.cbFlipSpriteX.UseVisualStyleBackColor = true;
            this.cbFlipSpriteX.CheckedChanged += new System.EventHandler(this.cbFlipSpriteX_CheckedChanged);
            // 
            // chkMoveSprites
            // 
            this.chkMoveSprites.AutoSize = true;
            this.chkMoveSprites.Location = new System.Drawing.Point(12, 52);
            this.chkMoveSprites.Name = "chkMoveSprites";
            this.chkMoveSprites.Size = new System.Drawing.Size(88, 17);
            this.chkMoveSprites.TabIndex = 32;
            this.chkMoveSprites.Text = "Move Sprites";
            this.chkMoveSprites.UseVisualStyleBackColor = true;
            this.chkMoveSprites.CheckedChanged += new System.EventHandler(this.chkMoveSprites_CheckedChanged);
            // 
            // cbPalettes
            // 
            this.cbPalettes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPalettes.FormattingEnabled = true;
            this.cbPalettes.Location = new System.Drawing.Point(12, 24);
            this.cbPalettes.Name = "cbPalettes";
            this.cbPalettes.Size = new System.Drawing.Size(136, 21);
            this.cbPalettes.TabIndex = 36;
            this.cbPalettes.SelectedIndexChanged += new System.EventHandler(this.lbPalettes_SelectedIndexChanged);
            // 
            // lbSprites
            // 
            this.lbSprites.FormattingEnabled = true;
            this.lbSprites.Location = new System.Drawing.Point(156, 24);
            this.lbSprites.Name = "lbSprites";
            this.lbSprites.Size = new System.Drawing.Size(140, 124);
            this.lbSprites.TabIndex = 34;
            this.lbSprites.SelectedIndexChanged += new System.EventHandler(this.lbSprites_SelectedIndexChanged);
            // 
            // lblPalette
            // 
            this.lblPalette.AutoSize = true;
            this.lblPalette.Location = new System.Drawing.Point(12, 8);
            this.lblPalette.Name = "lblPalette";
            this.lblPalette.Size = new System.Drawing.Size(40, 13);
            this.lblPalette.TabIndex = 25;
            this.lblPalette.Text = "Palette";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnLoadPalette);
            this.groupBox1.Controls.Add(this.tbR);
            this.groupBox1.Controls.Add(this.trackG);
            this.groupBox1.Controls.Add(this.btnChooseColor);
            this.groupBox1.Controls.Add(this.trackB);
            this.groupBox1.Controls.Add(this.lblG);
            this.groupBox1.Controls.Add(this.trackR);
            this.groupBox1.Controls.Add(this.lblB);
            this.groupBox1.Controls.Add(this.lblR);
            this.groupBox1.Controls.Add(this.tbG);
            this.groupBox1.Controls.Add(this.rbHSL);
            this.groupBox1.Controls.Add(this.rbRGB);
            this.groupBox1.Controls.Add(this.tbB);
            this.groupBox1.Location = new System.Drawing.Point(488, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(212, 168);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Adjust Color";
            // 
            // btnLoadPalette
            // 
            this.btnLoadPalette.Location = new System.Drawing.Point(112, 136);
            this.btnLoadPalette.Name = "btnLoadPalette";
            this.btnLoadPalette.Size = new System.Drawing.Size(81, 23);
            this.btnLoadPalette.TabIndex = 21;
            this.btnLoadPalette.Text = "Load Palette";
            this.btnLoadPalette.UseVisualStyleBackColor = true;
            this.btnLoadPalette.Click += new System.EventHandler(this.btnLoadPalette_Click);
            // 
            // tbR
            // 
            this.tbR.Location = new System.Drawing.Point(29, 56);
            this.tbR.Name = "tbR";
            this.tbR.Size = new System.Drawing.Size(34, 20);
            this.tbR.TabIndex = 5;
            // 
            // trackG
            // 
            this.trackG.Location = new System.Drawing.Point(68, 78);
            this.trackG.Max = 4;
            this.trackG.Min = 0;
            this.trackG.Name = "trackG";
            this.trackG.ScrollLarge = 5;
            this.trackG.ScrollSmall = 1;
            this.trackG.Size = new System.Drawing.Size(132, 20);
            this.trackG.SliderHeight = 4;
            this.trackG.TabIndex = 20;
            this.trackG.ThumbHeight = 18;
            this.trackG.ThumbWidth = 10;
            this.trackG.Value = 1;
            // 
            // btnChooseColor
            // 
            this.btnChooseColor.Location = new System.Drawing.Point(16, 136);
            this.btnChooseColor.Name = "btnChooseColor";
            this.btnChooseColor.Size = new System.Drawing.Size(81, 23);
            this.btnChooseColor.TabIndex = 11;
            this.btnChooseColor.Text = "Choose Color";
            this.btnChooseColor.UseVisualStyleBackColor = true;
            this.btnChooseColor.Click += new System.EventHandler(this.btnChooseColor_Click);
            // 
            // trackB
            // 
            this.trackB.Location = new System.Drawing.Point(68, 100);
            this.trackB.Max = 4;
            this.trackB.Min = 0;
            this.trackB.Name = "trackB";
            this.trackB.ScrollLarge = 5;
            this.trackB.ScrollSmall = 1;
            this.trackB.Size = new System.Drawing.Size(132, 20);
            this.trackB.SliderHeight = 4;
            this.trackB.TabIndex = 19;
            this.trackB.ThumbHeight = 18;
            this.trackB.ThumbWidth = 10;
            this.trackB.Value = 1;
            // 
            // lblG
            // 
            this.lblG.AutoSize = true;
            this.lblG.Location = new System.Drawing.Point(12, 85);
            this.lblG.Name = "lblG";
            this.lblG.Size = new System.Drawing.Size(15, 13);
            this.lblG.TabIndex = 10;
            this.lblG.Text = "G";
            // 
            // trackR
            // 
            this.trackR.Location = new System.Drawing.Point(68, 56);
            this.trackR.Max = 4;
            this.trackR.Min = 0;
            this.trackR.Name = "trackR";
            this.trackR.ScrollLarge = 5;
            this.trackR.ScrollSmall = 1;
            this.trackR.Size = new System.Drawing.Size(132, 20);
            this.trackR.SliderHeight = 4;
            this.trackR.TabIndex = 18;
            this.trackR.ThumbHeight = 18;
            this.trackR.ThumbWidth = 10;
            this.trackR.Value = 1;
            // 
            // lblB
            // 
            this.lblB.AutoSize = true;
            this.lblB.Location = new System.Drawing.Point(12, 107);
            this.lblB.Name = "lblB";
            this.lblB.Size = new System.Drawing.Size(14, 13);
            this.lblB.TabIndex = 9;
            this.lblB.Text = "B";
            // 
            // lblR
            // 
            this.lblR.AutoSize = true;
            this.lblR.Location = new System.Drawing.Point(11, 63);
            this.lblR.Name = "lblR";
            this.lblR.Size = new System.Drawing.Size(15, 13);
            this.lblR.TabIndex = 8;
            this.lblR.Text = "R";
            // 
            // tbG
            // 
            this.tbG.Location = new System.Drawing.Point(29, 78);
            this.tbG.Name = "tbG";
            this.tbG.Size = new System.Drawing.Size(34, 20);
            this.tbG.TabIndex = 7;
            // 
            // rbHSL
            // 
            this.rbHSL.AutoSize = true;
            this.rbHSL.Location = new System.Drawing.Point(69, 25);
            this.rbHSL.Name = "rbHSL";
            this.rbHSL.Size = new System.Drawing.Size(46, 17);
            this.rbHSL.TabIndex = 16;
            this.rbHSL.TabStop = true;
            this.rbHSL.Text = "HSL";
            this.rbHSL.UseVisualStyleBackColor = true;
            this.rbHSL.CheckedChanged += new System.EventHandler(this.rbHSL_CheckedChanged);
            // 
            // rbRGB
            // 
            this.rbRGB.AutoSize = true;
            this.rbRGB.Location = new System.Drawing.Point(15, 25);
            this.rbRGB.Name = "rbRGB";
            this.rbRGB.Size = new System.Drawing.Size(48, 17);
            this.rbRGB.TabIndex = 15;
            this.rbRGB.TabStop = true;
            this.rbRGB.Text = "RGB";
            this.rbRGB.UseVisualStyleBackColor = true;
            this.rbRGB.CheckedChanged += new System.EventHandler(this.rbRGB_CheckedChanged);
            // 
            // tbB
            // 
            this.tbB.Location = new System.Drawing.Point(29, 100);
            this.tbB.Name = "tbB";
            this.tbB.Size = new System.Drawing.Size(34, 20);
            this.tbB.TabIndex = 6;
            // 
            // btnRemoveSprite
            // 
            this.btnRemoveSprite.Location = new System.Drawing.Point(228, 152);
            this.btnRemoveSprite.Name = "btnRemoveSprite";
            this.btnRemoveSprite.Size = new System.Drawing.Size(68, 23);
            this.btnRemoveSprite.TabIndex = 30;
            this.btnRemoveSprite.Text = "Remove";
            this.btnRemoveSprite.UseVisualStyleBackColor = true;
            this.btnRemoveSprite.Click += new System.EventHandler(this.btnRemoveSprite_Click);
            // 
            // gbPalette
            // 
            this.gbPalette.Controls.Add(this.paletteControl);
            this.gbPalette.Location = new System.Drawing.Point(312, 8);
            this.gbPalette.Name = "gbPalette";
            this.gbPalette.Size = new System.Drawing.Size(160, 168);
            this.gbPalette.TabIndex = 22;
            this.gbPalette.TabStop = false;
            this.gbPalette.Text = "Palette";
            // 
            // paletteControl
            // 
            this.paletteControl.Location = new System.Drawing.Point(6, 19);
            this.paletteControl.Name = "paletteControl";
            this.paletteControl.Size = new System.Drawing.Size(146, 133);
            this.paletteControl.TabIndex = 0;
            // 
            // btnAddSprite
            // 
            this.btnAddSprite.Location = new System.Drawing.Point(156, 152);
            this.btnAddSprite.Name = "btnAddSprite";
            this.btnAddSprite.Size = new System.Drawing.Size(68, 23);
            this.btnAddSprite.TabIndex = 29;
            this.btnAddSprite.Text = "Add";
            this.btnAddSprite.UseVisualStyleBackColor = true;
            this.btnAddSprite.Click += new System.EventHandler(this.btnAddSprite_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(156, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 26;
            this.label1.Text = "Sprite";
            // 
            // btnRemovePalette
            // 
            this.btnRemovePalette.Location = new System.Drawing.Point(12, 48);
            this.btnRemovePalette.Name = "btnRemovePalette";
            this.btnRemovePalette.Size = new System.Drawing.Size(68, 23);
            this.btnRemovePalette.TabIndex = 28;
            this.btnRemovePalette.Text = "Remove";
            this.btnRemovePalette.UseVisualStyleBackColor = true;
            this.btnRemovePalette.Click += new System.EventHandler(this.btnRemovePalette_Click);
            // 
            // btnAddPalette
            // 
            this.btnAddPalette.Location = new System.Drawing.Point(80, 48);
            this.btnAddPalette.Name = "btnAddPalette";
            this.btnAddPalette.Size = new System.Drawing.Size(68, 23);
            this.btnAddPalette.TabIndex = 27;
            this.btnAddPalette.Text = "Add";
            this.btnAddPalette.UseVisualStyleBackColor = true;
            this.btnAddPalette.Click += new System.EventHandler(this.btnAddPalette_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tableLayoutPanel1);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(6, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(212, 711);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Select Palette";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblRefGroup, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.panelSelectorContainer, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(206, 692);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblRefGroup
            // 
            this.lblRefGroup.Location = new System.Drawing.Point(3, 56);
            this.lblRefGroup.Name = "lblRefGroup";
            this.lblRefGroup.Size = new System.Drawing.Size(40, 20);
            this.lblRefGroup.TabIndex = 12;
            this.lblRefGroup.Text = "Palette";
            this.lblRefGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 4;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.Controls.Add(this.btnRemoveDesc, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.cbUnit, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnAddNewDesc, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblSelectUnit, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblSelectColor, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.cbSelectColor, 1, 1);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(200, 50);
            this.tableLayoutPanel3.TabIndex = 5;
            // 
            // btnRemoveDesc
            // 
            this.btnRemoveDesc.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.btnRemoveDesc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemoveDesc.Image = global::ObreLor.Properties.Resources.DISABLE;
            this.btnRemoveDesc.Location = new System.Drawing.Point(177, 3);
            this.btnRemoveDesc.Name = "btnRemoveDesc";
            this.btnRemoveDesc.Size = new System.Drawing.Size(20, 19);
            this.btnRemoveDesc.TabIndex = 29;
            this.btnRemoveDesc.UseVisualStyleBackColor = true;
            // 
            // btnAddNewDesc
            // 
            this.btnAddNewDesc.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.btnAddNewDesc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddNewDesc.Image = global::ObreLor.Properties.Resources.ADD;
            this.btnAddNewDesc.Location = new System.Drawing.Point(151, 3);
            this.btnAddNewDesc.Name = "btnAddNewDesc";
            this.btnAddNewDesc.Size = new System.Drawing.Size(20, 19);
            this.btnAddNewDesc.TabIndex = 25;
            this.btnAddNewDesc.UseVisualStyleBackColor = true;
            this.btnAddNewDesc.Click += new System.EventHandler(this.btnAddNewDesc_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnRemoveRefGroup);
            this.flowLayoutPanel1.Controls.Add(this.btnAddRefGroup);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 666);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.flowLayoutPanel1.Size = new System.Drawing.Size(206, 26);
            this.flowLayoutPanel1.TabIndex = 6;
            // 
            // btnRemoveRefGroup
            // 
            this.btnRemoveRefGroup.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.btnRemoveRefGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemoveRefGroup.Image = global::ObreLor.Properties.Resources.DISABLE;
            this.btnRemoveRefGroup.Location = new System.Drawing.Point(181, 3);
            this.btnRemoveRefGroup.Name = "btnRemoveRefGroup";
            this.btnRemoveRefGroup.Size = new System.Drawing.Size(22, 19);
            this.btnRemoveRefGroup.TabIndex = 28;
            this.btnRemoveRefGroup.UseVisualStyleBackColor = true;
            this.btnRemoveRefGroup.Click += new System.EventHandler(this.btnRemoveRefGroup_Click);
            // 
            // btnAddRefGroup
            // 
            this.btnAddRefGroup.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.btnAddRefGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddRefGroup.Image = global::ObreLor.Properties.Resources.ADD;
            this.btnAddRefGroup.Location = new System.Drawing.Point(156, 3);
            this.btnAddRefGroup.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnAddRefGroup.Name = "btnAddRefGroup";
            this.btnAddRefGroup.Size = new System.Drawing.Size(22, 19);
            this.btnAddRefGroup.TabIndex = 27;
            this.btnAddRefGroup.UseVisualStyleBackColor = true;
            this.btnAddRefGroup.Click += new System.EventHandler(this.btnAddRefGroup_Click_1);
            // 
            // panelSelectorContainer
            // 
            this.panelSelectorContainer.AutoScroll = true;
            this.panelSelectorContainer.Controls.Add(this.spriteSelector);
            this.panelSelectorContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSelectorContainer.Location = new System.Drawing.Point(0, 76);
            this.panelSelectorContainer.Margin = new System.Windows.Forms.Padding(0);
            this.panelSelectorContainer.Name = "panelSelectorContainer";
            this.panelSelectorContainer.Size = new System.Drawing.Size(206, 590);
            this.panelSelectorContainer.TabIndex = 3;
            // 
            // spriteSelector
            // 
            this.spriteSelector.Dock = System.Windows.Forms.DockStyle.Top;
            this.spriteSelector.Location = new System.Drawing.Point(0, 0);
            this.spriteSelector.Margin = new System.Windows.Forms.Padding(0);
            this.spriteSelector.Name = "spriteSelector";
            this.spriteSelector.SelectedIndex = -1;
            this.spriteSelector.Size = new System.Drawing.Size(189, 1300);
            this.spriteSelector.TabIndex = 11;
            // 
            // menuStrip1
            // 
            this.menuStrip1.AllowMerge = false;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1279, 24);
            this.menuStrip1.TabIndex = 6;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.closeToolStripMenuItem.Text = "&Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportDescriptionsToolStripMenuItem,
            this.importPaletteDescriptionsToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // exportDescriptionsToolStripMenuItem
            // 
            this.exportDescriptionsToolStripMenuItem.Name = "exportDescriptionsToolStripMenuItem";
            this.exportDescriptionsToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.exportDescriptionsToolStripMenuItem.Text = "Export Palette Descriptions";
            this.exportDescriptionsToolStripMenuItem.Click += new System.EventHandler(this.exportDescriptionsToolStripMenuItem_Click);
            // 
            // importPaletteDescriptionsToolStripMenuItem
            // 
            this.importPaletteDescriptionsToolStripMenuItem.Name = "importPaletteDescriptionsToolStripMenuItem";
            this.importPaletteDescriptionsToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.importPaletteDescriptionsToolStripMenuItem.Text = "Import Palette Descriptions";
            this.importPaletteDescriptionsToolStripMenuItem.Click += new System.EventHandler(this.importPaletteDescriptionsToolStripMenuItem_Click);
            // 
            // panelSideA
            // 
            this.panelSideA.Controls.Add(this.groupBox3);
            this.panelSideA.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSideA.Location = new System.Drawing.Point(0, 24);
            this.panelSideA.Name = "panelSideA";
            this.panelSideA.Padding = new System.Windows.Forms.Padding(6);
            this.panelSideA.Size = new System.Drawing.Size(224, 723);
            this.panelSideA.TabIndex = 7;
            // 
            // UnitPaletteWorkshop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1279, 747);
            this.Controls.Add(this.panelPrimary);
            this.Controls.Add(this.panelFooter);
            this.Controls.Add(this.panelSideA);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "UnitPaletteWorkshop";
            this.Text = "UnitPaletteWorkshop";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UnitPaletteWorkship_FormClosing);
            this.panelPrimary.ResumeLayout(false);
            this.panelFooter.ResumeLayout(false);
            this.panelFooter.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbPalette.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panelSelectorContainer.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panelSideA.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panelPrimary;

        private System.Windows.Forms.ComboBox cbUnit;
        private System.Windows.Forms.Label lblSelectUnit;
        private System.Windows.Forms.ComboBox cbSelectColor;
        private System.Windows.Forms.Panel panelFooter;
        private ObreLor.Controls.PaletteControl paletteControl;
        private System.Windows.Forms.Button btnChooseColor;
        private System.Windows.Forms.Label lblG;
        private System.Windows.Forms.Label lblB;
        private System.Windows.Forms.Label lblR;
        private System.Windows.Forms.TextBox tbG;
        private System.Windows.Forms.TextBox tbB;
        private System.Windows.Forms.TextBox tbR;
        private System.Windows.Forms.RadioButton rbHSL;
        private System.Windows.Forms.RadioButton rbRGB;
        private ObreLor.Controls.CustomTrackbar trackR;
        private ObreLor.Controls.CustomTrackbar trackG;
        private ObreLor.Controls.CustomTrackbar trackB;
        private System.Windows.Forms.GroupBox gbPalette;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnLoadPalette;
        private System.Windows.Forms.Label lblSelectColor;
        private System.Windows.Forms.Button btnRemoveSprite;
        private System.Windows.Forms.Button btnAddSprite;
        private System.Windows.Forms.Button btnRemovePalette;
        private System.Windows.Forms.Button btnAddPalette;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblPalette;
        private System.DirectoryServices.DirectoryEntry directoryEntry1;
        private System.Windows.Forms.CheckBox chkMoveSprites;
        private System.Windows.Forms.CheckedListBox lbSprites;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private ObreLor.Controls.SpriteSelector spriteSelector;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblRefGroup;
        private System.Windows.Forms.Panel panelSideA;
        private System.Windows.Forms.Panel panelSelectorContainer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Button btnAddNewDesc;
        private System.Windows.Forms.ComboBox cbPalettes;
        private System.Windows.Forms.Button btnRemoveRefGroup;
        private System.Windows.Forms.Button btnAddRefGroup;
        private System.Windows.Forms.Button btnRemoveDesc;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox cbFlipSpriteX;
        private System.Windows.Forms.CheckBox cbFlipSpriteY;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button btnNudgeRight;
        private System.Windows.Forms.Button btnNudgeLeft;
        private System.Windows.Forms.Button btnNudgeUp;
        private System.Windows.Forms.Button btnNudgeDown;
        private ObreLor.Controls.Sprites.SpritePanel spritePanel;
        private System.Windows.Forms.Button btnCenterSprite;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportDescriptionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importPaletteDescriptionsToolStripMenuItem;
        private ObreLor.Controls.GraphicsToolbar graphicsToolbar;
    }
}
