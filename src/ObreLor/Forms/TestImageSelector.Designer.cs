namespace ObreLor.Forms
{
    partial class TestImageSelector
    {
        private System.ComponentModel.IContainer components = null;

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
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSetBorderColor = new System.Windows.Forms.Button();
            this.lblSetBorderColor = new System.Windows.Forms.Label();
            this.tbSetBorderWidth = new System.Windows.Forms.TrackBar();
            this.tbSetTilePaddingX = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tbSetTilePaddingY = new System.Windows.Forms.TrackBar();
            this.tbSetMarginY = new System.Windows.Forms.TrackBar();
            this.tbSetMarginX = new System.Windows.Forms.TrackBar();
            this.tbSetPaddingY = new System.Windows.Forms.TrackBar();
            this.tbSetPaddingX = new System.Windows.Forms.TrackBar();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tbTileHeight = new System.Windows.Forms.TrackBar();
            this.tbTileWidth = new System.Windows.Forms.TrackBar();
            this.lblBorderWidth = new System.Windows.Forms.Label();
            this.lblTileWidth = new System.Windows.Forms.Label();
            this.lblTileHeight = new System.Windows.Forms.Label();
            this.lblPaddingX = new System.Windows.Forms.Label();
            this.lblPaddingY = new System.Windows.Forms.Label();
            this.lblTileMarginX = new System.Windows.Forms.Label();
            this.lblTileMarginY = new System.Windows.Forms.Label();
            this.lblTilePaddingY = new System.Windows.Forms.Label();
            this.lblTilePaddingX = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.btnSetBGColor = new System.Windows.Forms.Button();
            this.btnSetTileDescFont = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.btnTileBGColor = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.btnSetTileFontColor = new System.Windows.Forms.Button();
            this.chkCenterTiles = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.btnSetSelectedBorderColor = new System.Windows.Forms.Button();
            this.lblBorderWidthSelected = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.tbBorderWidthSelected = new System.Windows.Forms.TrackBar();
            this.chkTextAntiAlias = new System.Windows.Forms.CheckBox();
            this.lblFooterHeight = new System.Windows.Forms.Label();
            this.tbSetFooterHeight = new System.Windows.Forms.TrackBar();
            this.label17 = new System.Windows.Forms.Label();
            this.cbSelectSpriteGroup = new System.Windows.Forms.ComboBox();
            this.spriteSelector1 = new ObreLor.Controls.SpriteSelector();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbSetBorderWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSetTilePaddingX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSetTilePaddingY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSetMarginY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSetMarginX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSetPaddingY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSetPaddingX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTileHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTileWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBorderWidthSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSetFooterHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.spriteSelector1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(261, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(978, 591);
            this.panel1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cbSelectSpriteGroup);
            this.panel2.Controls.Add(this.lblFooterHeight);
            this.panel2.Controls.Add(this.tbSetFooterHeight);
            this.panel2.Controls.Add(this.label17);
            this.panel2.Controls.Add(this.chkTextAntiAlias);
            this.panel2.Controls.Add(this.lblBorderWidthSelected);
            this.panel2.Controls.Add(this.label16);
            this.panel2.Controls.Add(this.tbBorderWidthSelected);
            this.panel2.Controls.Add(this.label14);
            this.panel2.Controls.Add(this.btnSetSelectedBorderColor);
            this.panel2.Controls.Add(this.chkCenterTiles);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.btnSetTileFontColor);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.btnTileBGColor);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.btnSetTileDescFont);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.btnSetBGColor);
            this.panel2.Controls.Add(this.lblTilePaddingX);
            this.panel2.Controls.Add(this.lblTilePaddingY);
            this.panel2.Controls.Add(this.lblTileMarginY);
            this.panel2.Controls.Add(this.lblTileMarginX);
            this.panel2.Controls.Add(this.lblPaddingY);
            this.panel2.Controls.Add(this.lblPaddingX);
            this.panel2.Controls.Add(this.lblTileHeight);
            this.panel2.Controls.Add(this.lblTileWidth);
            this.panel2.Controls.Add(this.lblBorderWidth);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.tbTileHeight);
            this.panel2.Controls.Add(this.tbTileWidth);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.tbSetPaddingY);
            this.panel2.Controls.Add(this.tbSetPaddingX);
            this.panel2.Controls.Add(this.tbSetMarginY);
            this.panel2.Controls.Add(this.tbSetMarginX);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.tbSetTilePaddingY);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.tbSetTilePaddingX);
            this.panel2.Controls.Add(this.tbSetBorderWidth);
            this.panel2.Controls.Add(this.lblSetBorderColor);
            this.panel2.Controls.Add(this.btnSetBorderColor);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(261, 591);
            this.panel2.TabIndex = 2;
            // 
            // btnSetBorderColor
            // 
            this.btnSetBorderColor.Location = new System.Drawing.Point(132, 36);
            this.btnSetBorderColor.Name = "btnSetBorderColor";
            this.btnSetBorderColor.Size = new System.Drawing.Size(114, 23);
            this.btnSetBorderColor.TabIndex = 0;
            this.btnSetBorderColor.UseVisualStyleBackColor = true;
            this.btnSetBorderColor.Click += new System.EventHandler(this.btnSetBorderColor_Click);
            // 
            // lblSetBorderColor
            // 
            this.lblSetBorderColor.AutoSize = true;
            this.lblSetBorderColor.Location = new System.Drawing.Point(42, 41);
            this.lblSetBorderColor.Name = "lblSetBorderColor";
            this.lblSetBorderColor.Size = new System.Drawing.Size(84, 13);
            this.lblSetBorderColor.TabIndex = 1;
            this.lblSetBorderColor.Text = "Set Border Color";
            // 
            // tbSetBorderWidth
            // 
            this.tbSetBorderWidth.AutoSize = false;
            this.tbSetBorderWidth.Location = new System.Drawing.Point(91, 206);
            this.tbSetBorderWidth.Name = "tbSetBorderWidth";
            this.tbSetBorderWidth.Size = new System.Drawing.Size(108, 24);
            this.tbSetBorderWidth.TabIndex = 2;
            this.tbSetBorderWidth.TickFrequency = 0;
            this.tbSetBorderWidth.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // tbSetTilePaddingX
            // 
            this.tbSetTilePaddingX.AutoSize = false;
            this.tbSetTilePaddingX.Location = new System.Drawing.Point(91, 437);
            this.tbSetTilePaddingX.Name = "tbSetTilePaddingX";
            this.tbSetTilePaddingX.Size = new System.Drawing.Size(108, 24);
            this.tbSetTilePaddingX.TabIndex = 3;
            this.tbSetTilePaddingX.TickFrequency = 0;
            this.tbSetTilePaddingX.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 206);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Border Width";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 437);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "TilePaddingX";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 464);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "TilePaddingY";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 406);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Tile Margin Y";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 379);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Tile Margin X";
            // 
            // tbSetTilePaddingY
            // 
            this.tbSetTilePaddingY.AutoSize = false;
            this.tbSetTilePaddingY.Location = new System.Drawing.Point(91, 465);
            this.tbSetTilePaddingY.Name = "tbSetTilePaddingY";
            this.tbSetTilePaddingY.Size = new System.Drawing.Size(108, 24);
            this.tbSetTilePaddingY.TabIndex = 9;
            this.tbSetTilePaddingY.TickFrequency = 0;
            this.tbSetTilePaddingY.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // tbSetMarginY
            // 
            this.tbSetMarginY.AutoSize = false;
            this.tbSetMarginY.Location = new System.Drawing.Point(91, 407);
            this.tbSetMarginY.Name = "tbSetMarginY";
            this.tbSetMarginY.Size = new System.Drawing.Size(108, 24);
            this.tbSetMarginY.TabIndex = 15;
            this.tbSetMarginY.TickFrequency = 0;
            this.tbSetMarginY.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // tbSetMarginX
            // 
            this.tbSetMarginX.AutoSize = false;
            this.tbSetMarginX.Location = new System.Drawing.Point(91, 379);
            this.tbSetMarginX.Name = "tbSetMarginX";
            this.tbSetMarginX.Size = new System.Drawing.Size(108, 24);
            this.tbSetMarginX.TabIndex = 14;
            this.tbSetMarginX.TickFrequency = 0;
            this.tbSetMarginX.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // tbSetPaddingY
            // 
            this.tbSetPaddingY.AutoSize = false;
            this.tbSetPaddingY.Location = new System.Drawing.Point(91, 349);
            this.tbSetPaddingY.Name = "tbSetPaddingY";
            this.tbSetPaddingY.Size = new System.Drawing.Size(108, 24);
            this.tbSetPaddingY.TabIndex = 18;
            this.tbSetPaddingY.TickFrequency = 0;
            this.tbSetPaddingY.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // tbSetPaddingX
            // 
            this.tbSetPaddingX.AutoSize = false;
            this.tbSetPaddingX.Location = new System.Drawing.Point(91, 321);
            this.tbSetPaddingX.Name = "tbSetPaddingX";
            this.tbSetPaddingX.Size = new System.Drawing.Size(108, 24);
            this.tbSetPaddingX.TabIndex = 17;
            this.tbSetPaddingX.TickFrequency = 0;
            this.tbSetPaddingX.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(-1, 349);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(86, 13);
            this.label6.TabIndex = 20;
            this.label6.Text = "Panel Padding Y";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(-1, 321);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(86, 13);
            this.label7.TabIndex = 19;
            this.label7.Text = "Panel Padding X";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(27, 290);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(58, 13);
            this.label8.TabIndex = 24;
            this.label8.Text = "Tile Height";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(30, 263);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(55, 13);
            this.label9.TabIndex = 23;
            this.label9.Text = "Tile Width";
            // 
            // tbTileHeight
            // 
            this.tbTileHeight.AutoSize = false;
            this.tbTileHeight.Location = new System.Drawing.Point(91, 291);
            this.tbTileHeight.Name = "tbTileHeight";
            this.tbTileHeight.Size = new System.Drawing.Size(108, 24);
            this.tbTileHeight.TabIndex = 22;
            this.tbTileHeight.TickFrequency = 0;
            this.tbTileHeight.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // tbTileWidth
            // 
            this.tbTileWidth.AutoSize = false;
            this.tbTileWidth.Location = new System.Drawing.Point(91, 263);
            this.tbTileWidth.Name = "tbTileWidth";
            this.tbTileWidth.Size = new System.Drawing.Size(108, 24);
            this.tbTileWidth.TabIndex = 21;
            this.tbTileWidth.TickFrequency = 0;
            this.tbTileWidth.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // lblBorderWidth
            // 
            this.lblBorderWidth.AutoSize = true;
            this.lblBorderWidth.Location = new System.Drawing.Point(205, 206);
            this.lblBorderWidth.Name = "lblBorderWidth";
            this.lblBorderWidth.Size = new System.Drawing.Size(41, 13);
            this.lblBorderWidth.TabIndex = 25;
            this.lblBorderWidth.Text = "label10";
            // 
            // lblTileWidth
            // 
            this.lblTileWidth.AutoSize = true;
            this.lblTileWidth.Location = new System.Drawing.Point(205, 263);
            this.lblTileWidth.Name = "lblTileWidth";
            this.lblTileWidth.Size = new System.Drawing.Size(41, 13);
            this.lblTileWidth.TabIndex = 26;
            this.lblTileWidth.Text = "label11";
            // 
            // lblTileHeight
            // 
            this.lblTileHeight.AutoSize = true;
            this.lblTileHeight.Location = new System.Drawing.Point(205, 291);
            this.lblTileHeight.Name = "lblTileHeight";
            this.lblTileHeight.Size = new System.Drawing.Size(41, 13);
            this.lblTileHeight.TabIndex = 27;
            this.lblTileHeight.Text = "label12";
            // 
            // lblPaddingX
            // 
            this.lblPaddingX.AutoSize = true;
            this.lblPaddingX.Location = new System.Drawing.Point(205, 321);
            this.lblPaddingX.Name = "lblPaddingX";
            this.lblPaddingX.Size = new System.Drawing.Size(41, 13);
            this.lblPaddingX.TabIndex = 28;
            this.lblPaddingX.Text = "label13";
            // 
            // lblPaddingY
            // 
            this.lblPaddingY.AutoSize = true;
            this.lblPaddingY.Location = new System.Drawing.Point(205, 349);
            this.lblPaddingY.Name = "lblPaddingY";
            this.lblPaddingY.Size = new System.Drawing.Size(41, 13);
            this.lblPaddingY.TabIndex = 29;
            this.lblPaddingY.Text = "label14";
            // 
            // lblTileMarginX
            // 
            this.lblTileMarginX.AutoSize = true;
            this.lblTileMarginX.Location = new System.Drawing.Point(205, 379);
            this.lblTileMarginX.Name = "lblTileMarginX";
            this.lblTileMarginX.Size = new System.Drawing.Size(41, 13);
            this.lblTileMarginX.TabIndex = 30;
            this.lblTileMarginX.Text = "label15";
            // 
            // lblTileMarginY
            // 
            this.lblTileMarginY.AutoSize = true;
            this.lblTileMarginY.Location = new System.Drawing.Point(205, 407);
            this.lblTileMarginY.Name = "lblTileMarginY";
            this.lblTileMarginY.Size = new System.Drawing.Size(41, 13);
            this.lblTileMarginY.TabIndex = 31;
            this.lblTileMarginY.Text = "label16";
            // 
            // lblTilePaddingY
            // 
            this.lblTilePaddingY.AutoSize = true;
            this.lblTilePaddingY.Location = new System.Drawing.Point(205, 464);
            this.lblTilePaddingY.Name = "lblTilePaddingY";
            this.lblTilePaddingY.Size = new System.Drawing.Size(41, 13);
            this.lblTilePaddingY.TabIndex = 32;
            this.lblTilePaddingY.Text = "label17";
            // 
            // lblTilePaddingX
            // 
            this.lblTilePaddingX.AutoSize = true;
            this.lblTilePaddingX.Location = new System.Drawing.Point(205, 437);
            this.lblTilePaddingX.Name = "lblTilePaddingX";
            this.lblTilePaddingX.Size = new System.Drawing.Size(41, 13);
            this.lblTilePaddingX.TabIndex = 32;
            this.lblTilePaddingX.Text = "label17";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(58, 95);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(68, 13);
            this.label10.TabIndex = 34;
            this.label10.Text = "Set BG Color";
            // 
            // btnSetBGColor
            // 
            this.btnSetBGColor.Location = new System.Drawing.Point(132, 90);
            this.btnSetBGColor.Name = "btnSetBGColor";
            this.btnSetBGColor.Size = new System.Drawing.Size(114, 23);
            this.btnSetBGColor.TabIndex = 33;
            this.btnSetBGColor.UseVisualStyleBackColor = true;
            this.btnSetBGColor.Click += new System.EventHandler(this.btnSetBGColor_Click);
            // 
            // btnSetTileDescFont
            // 
            this.btnSetTileDescFont.Location = new System.Drawing.Point(132, 148);
            this.btnSetTileDescFont.Name = "btnSetTileDescFont";
            this.btnSetTileDescFont.Size = new System.Drawing.Size(114, 23);
            this.btnSetTileDescFont.TabIndex = 35;
            this.btnSetTileDescFont.UseVisualStyleBackColor = true;
            this.btnSetTileDescFont.Click += new System.EventHandler(this.btnSetTileDescFont_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(78, 148);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(48, 13);
            this.label11.TabIndex = 36;
            this.label11.Text = "Tile Font";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(41, 124);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(88, 13);
            this.label12.TabIndex = 38;
            this.label12.Text = "Set Tile BG Color";
            // 
            // btnTileBGColor
            // 
            this.btnTileBGColor.Location = new System.Drawing.Point(132, 119);
            this.btnTileBGColor.Name = "btnTileBGColor";
            this.btnTileBGColor.Size = new System.Drawing.Size(114, 23);
            this.btnTileBGColor.TabIndex = 37;
            this.btnTileBGColor.UseVisualStyleBackColor = true;
            this.btnTileBGColor.Click += new System.EventHandler(this.btnTileBGColor_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(55, 182);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(75, 13);
            this.label13.TabIndex = 40;
            this.label13.Text = "Tile Font Color";
            // 
            // btnSetTileFontColor
            // 
            this.btnSetTileFontColor.Location = new System.Drawing.Point(132, 177);
            this.btnSetTileFontColor.Name = "btnSetTileFontColor";
            this.btnSetTileFontColor.Size = new System.Drawing.Size(114, 23);
            this.btnSetTileFontColor.TabIndex = 39;
            this.btnSetTileFontColor.UseVisualStyleBackColor = true;
            this.btnSetTileFontColor.Click += new System.EventHandler(this.btnSetTileFontColor_Click);
            // 
            // chkCenterTiles
            // 
            this.chkCenterTiles.AutoSize = true;
            this.chkCenterTiles.Location = new System.Drawing.Point(12, 571);
            this.chkCenterTiles.Name = "chkCenterTiles";
            this.chkCenterTiles.Size = new System.Drawing.Size(82, 17);
            this.chkCenterTiles.TabIndex = 41;
            this.chkCenterTiles.Text = "Center Tiles";
            this.chkCenterTiles.UseVisualStyleBackColor = true;
            this.chkCenterTiles.CheckedChanged += new System.EventHandler(this.chkCenterTiles_CheckedChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(24, 66);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(102, 13);
            this.label14.TabIndex = 43;
            this.label14.Text = "Set Border Sel Color";
            // 
            // btnSetSelectedBorderColor
            // 
            this.btnSetSelectedBorderColor.Location = new System.Drawing.Point(132, 61);
            this.btnSetSelectedBorderColor.Name = "btnSetSelectedBorderColor";
            this.btnSetSelectedBorderColor.Size = new System.Drawing.Size(114, 23);
            this.btnSetSelectedBorderColor.TabIndex = 42;
            this.btnSetSelectedBorderColor.UseVisualStyleBackColor = true;
            this.btnSetSelectedBorderColor.Click += new System.EventHandler(this.btnSetSelectedBorderColor_Click);
            // 
            // lblBorderWidthSelected
            // 
            this.lblBorderWidthSelected.AutoSize = true;
            this.lblBorderWidthSelected.Location = new System.Drawing.Point(205, 233);
            this.lblBorderWidthSelected.Name = "lblBorderWidthSelected";
            this.lblBorderWidthSelected.Size = new System.Drawing.Size(41, 13);
            this.lblBorderWidthSelected.TabIndex = 46;
            this.lblBorderWidthSelected.Text = "label10";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(-1, 233);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(87, 13);
            this.label16.TabIndex = 45;
            this.label16.Text = "Border Width Sel";
            // 
            // tbBorderWidthSelected
            // 
            this.tbBorderWidthSelected.AutoSize = false;
            this.tbBorderWidthSelected.Location = new System.Drawing.Point(91, 233);
            this.tbBorderWidthSelected.Name = "tbBorderWidthSelected";
            this.tbBorderWidthSelected.Size = new System.Drawing.Size(108, 24);
            this.tbBorderWidthSelected.TabIndex = 44;
            this.tbBorderWidthSelected.TickFrequency = 0;
            this.tbBorderWidthSelected.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // chkTextAntiAlias
            // 
            this.chkTextAntiAlias.AutoSize = true;
            this.chkTextAntiAlias.Location = new System.Drawing.Point(132, 571);
            this.chkTextAntiAlias.Name = "chkTextAntiAlias";
            this.chkTextAntiAlias.Size = new System.Drawing.Size(93, 17);
            this.chkTextAntiAlias.TabIndex = 47;
            this.chkTextAntiAlias.Text = "Text Anti Alias";
            this.chkTextAntiAlias.UseVisualStyleBackColor = true;
            // 
            // lblFooterHeight
            // 
            this.lblFooterHeight.AutoSize = true;
            this.lblFooterHeight.Location = new System.Drawing.Point(205, 493);
            this.lblFooterHeight.Name = "lblFooterHeight";
            this.lblFooterHeight.Size = new System.Drawing.Size(41, 13);
            this.lblFooterHeight.TabIndex = 50;
            this.lblFooterHeight.Text = "label17";
            // 
            // tbSetFooterHeight
            // 
            this.tbSetFooterHeight.AutoSize = false;
            this.tbSetFooterHeight.Location = new System.Drawing.Point(91, 494);
            this.tbSetFooterHeight.Name = "tbSetFooterHeight";
            this.tbSetFooterHeight.Size = new System.Drawing.Size(108, 24);
            this.tbSetFooterHeight.TabIndex = 49;
            this.tbSetFooterHeight.TickFrequency = 0;
            this.tbSetFooterHeight.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(15, 493);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(71, 13);
            this.label17.TabIndex = 48;
            this.label17.Text = "Footer Height";
            // 
            // cbSelectSpriteGroup
            // 
            this.cbSelectSpriteGroup.FormattingEnabled = true;
            this.cbSelectSpriteGroup.Location = new System.Drawing.Point(27, 9);
            this.cbSelectSpriteGroup.Name = "cbSelectSpriteGroup";
            this.cbSelectSpriteGroup.Size = new System.Drawing.Size(219, 21);
            this.cbSelectSpriteGroup.TabIndex = 51;
            this.cbSelectSpriteGroup.SelectedIndexChanged += new System.EventHandler(this.cbSelectSpriteGroup_SelectedIndexChanged);
            // 
            // spriteSelector1
            // 
            this.spriteSelector1.Dock = System.Windows.Forms.DockStyle.Top;
            this.spriteSelector1.Location = new System.Drawing.Point(0, 0);
            this.spriteSelector1.Name = "spriteSelector1";
            this.spriteSelector1.Size = new System.Drawing.Size(978, 567);
            this.spriteSelector1.TabIndex = 0;
            // 
            // TestImageSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1239, 591);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Name = "TestImageSelector";
            this.Text = "TestImageSelector";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbSetBorderWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSetTilePaddingX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSetTilePaddingY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSetMarginY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSetMarginX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSetPaddingY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSetPaddingX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTileHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTileWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBorderWidthSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSetFooterHeight)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ObreLor.Controls.SpriteSelector spriteSelector1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TrackBar tbSetPaddingY;
        private System.Windows.Forms.TrackBar tbSetPaddingX;
        private System.Windows.Forms.TrackBar tbSetMarginY;
        private System.Windows.Forms.TrackBar tbSetMarginX;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TrackBar tbSetTilePaddingY;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TrackBar tbSetTilePaddingX;
        private System.Windows.Forms.TrackBar tbSetBorderWidth;
        private System.Windows.Forms.Label lblSetBorderColor;
        private System.Windows.Forms.Button btnSetBorderColor;
        private System.Windows.Forms.Label lblTilePaddingX;
        private System.Windows.Forms.Label lblTilePaddingY;
        private System.Windows.Forms.Label lblTileMarginY;
        private System.Windows.Forms.Label lblTileMarginX;
        private System.Windows.Forms.Label lblPaddingY;
        private System.Windows.Forms.Label lblPaddingX;
        private System.Windows.Forms.Label lblTileHeight;
        private System.Windows.Forms.Label lblTileWidth;
        private System.Windows.Forms.Label lblBorderWidth;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TrackBar tbTileHeight;
        private System.Windows.Forms.TrackBar tbTileWidth;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnSetBGColor;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnSetTileDescFont;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnTileBGColor;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button btnSetTileFontColor;
        private System.Windows.Forms.CheckBox chkCenterTiles;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnSetSelectedBorderColor;
        private System.Windows.Forms.Label lblBorderWidthSelected;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TrackBar tbBorderWidthSelected;
        private System.Windows.Forms.Label lblFooterHeight;
        private System.Windows.Forms.TrackBar tbSetFooterHeight;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.CheckBox chkTextAntiAlias;
        private System.Windows.Forms.ComboBox cbSelectSpriteGroup;
    }
}
