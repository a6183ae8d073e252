namespace ObreLor.Forms.Sprites
{
    partial class ViewSpriteExtended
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

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbHeight = new System.Windows.Forms.ComboBox();
            this.chkFlipX = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cbData = new System.Windows.Forms.ComboBox();
            this.panelDataBlockContainer = new System.Windows.Forms.Panel();
            this.panelDataBlock = new ObreLor.Controls.TileDataViewer();
            this.label3 = new System.Windows.Forms.Label();
            this.chkFlipY = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cbWidth = new System.Windows.Forms.ComboBox();
            this.cbColorCode = new System.Windows.Forms.ComboBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lblColorPreview = new System.Windows.Forms.Label();
            this.cbColorPreview = new System.Windows.Forms.ComboBox();
            this.btnExportSprite = new System.Windows.Forms.Button();
            this.btnChangeBGImage = new System.Windows.Forms.Button();
            this.chkSnapToGrid = new System.Windows.Forms.CheckBox();
            this.gbSprite = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tbLookupBlock = new System.Windows.Forms.TextBox();
            this.tbSpriteGroup = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cbSprites = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnChangeCRamSize = new System.Windows.Forms.Button();
            this.tbCRamSize = new ObreLor.Controls.BitEdit();
            this.label17 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panelDataBuffer = new ObreLor.Controls.TileDataViewer();
            this.chkAutoSelectData = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAddGroup = new System.Windows.Forms.Button();
            this.btnRemoveGroup = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cbGroup = new System.Windows.Forms.ComboBox();
            this.tbYOffset = new ObreLor.Controls.BitEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.tbXOffset = new ObreLor.Controls.BitEdit();
            this.cbTileOffset = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkAutoWidth = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label18 = new System.Windows.Forms.Label();
            this.rbDisplay1x = new System.Windows.Forms.RadioButton();
            this.rbDisplay2x = new System.Windows.Forms.RadioButton();
            this.rbDisplay4x = new System.Windows.Forms.RadioButton();
            this.cbDestination = new System.Windows.Forms.ComboBox();
            this.lblSharedData = new System.Windows.Forms.Label();
            this.btnIsolateData = new System.Windows.Forms.Button();
            this.btnAddData = new System.Windows.Forms.Button();
            this.btnRemoveData = new System.Windows.Forms.Button();
            this.tbSource = new ObreLor.Controls.BitEdit();
            this.tbLength = new ObreLor.Controls.BitEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.panel3 = new System.Windows.Forms.Panel();
            this.spritePanelExtended = new ObreLor.Controls.SpritePanelExtended();
            this.graphicsPanelToolbar = new ObreLor.Controls.GraphicsToolbar();
            this.panelDataBlockContainer.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.gbSprite.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 126);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(14, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "X";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 150);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(14, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Y";
            // 
            // cbHeight
            // 
            this.cbHeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHeight.FormattingEnabled = true;
            this.cbHeight.Location = new System.Drawing.Point(69, 99);
            this.cbHeight.Name = "cbHeight";
            this.cbHeight.Size = new System.Drawing.Size(37, 21);
            this.cbHeight.TabIndex = 10;
            this.cbHeight.SelectedIndexChanged += new System.EventHandler(this.cbHeight_SelectedIndexChanged);
            // 
            // chkFlipX
            // 
            this.chkFlipX.AutoSize = true;
            this.chkFlipX.Location = new System.Drawing.Point(69, 27);
            this.chkFlipX.Name = "chkFlipX";
            this.chkFlipX.Size = new System.Drawing.Size(15, 14);
            this.chkFlipX.TabIndex = 2;
            this.chkFlipX.UseVisualStyleBackColor = true;
            this.chkFlipX.CheckedChanged += new System.EventHandler(this.chkFlipX_CheckedChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(27, 53);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(33, 13);
            this.label14.TabIndex = 52;
            this.label14.Text = "Index";
            // 
            // cbData
            // 
            this.cbData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbData.FormattingEnabled = true;
            this.cbData.Location = new System.Drawing.Point(68, 48);
            this.cbData.Name = "cbData";
            this.cbData.Size = new System.Drawing.Size(50, 21);
            this.cbData.TabIndex = 51;
            this.cbData.SelectedIndexChanged += new System.EventHandler(this.Data_Changed);
            // 
            // panelDataBlockContainer
            // 
            this.panelDataBlockContainer.AutoScroll = true;
            this.panelDataBlockContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDataBlockContainer.Controls.Add(this.panelDataBlock);
            this.panelDataBlockContainer.Location = new System.Drawing.Point(124, 49);
            this.panelDataBlockContainer.Margin = new System.Windows.Forms.Padding(2);
            this.panelDataBlockContainer.Name = "panelDataBlockContainer";
            this.panelDataBlockContainer.Size = new System.Drawing.Size(315, 112);
            this.panelDataBlockContainer.TabIndex = 50;
            // 
            // panelDataBlock
            // 
            this.panelDataBlock.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDataBlock.Location = new System.Drawing.Point(0, 0);
            this.panelDataBlock.Margin = new System.Windows.Forms.Padding(4);
            this.panelDataBlock.Name = "panelDataBlock";
            this.panelDataBlock.Size = new System.Drawing.Size(313, 89);
            this.panelDataBlock.TabIndex = 30;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 78);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Width";
            // 
            // chkFlipY
            // 
            this.chkFlipY.AutoSize = true;
            this.chkFlipY.Location = new System.Drawing.Point(69, 51);
            this.chkFlipY.Name = "chkFlipY";
            this.chkFlipY.Size = new System.Drawing.Size(15, 14);
            this.chkFlipY.TabIndex = 3;
            this.chkFlipY.UseVisualStyleBackColor = true;
            this.chkFlipY.CheckedChanged += new System.EventHandler(this.chkFlipY_CheckedChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 204);
            this.label8.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 13);
            this.label8.TabIndex = 21;
            this.label8.Text = "Color Code";
            // 
            // cbWidth
            // 
            this.cbWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWidth.FormattingEnabled = true;
            this.cbWidth.Location = new System.Drawing.Point(69, 75);
            this.cbWidth.Name = "cbWidth";
            this.cbWidth.Size = new System.Drawing.Size(37, 21);
            this.cbWidth.TabIndex = 9;
            this.cbWidth.SelectedIndexChanged += new System.EventHandler(this.cbWidth_SelectedIndexChanged);
            // 
            // cbColorCode
            // 
            this.cbColorCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColorCode.FormattingEnabled = true;
            this.cbColorCode.Location = new System.Drawing.Point(69, 201);
            this.cbColorCode.Name = "cbColorCode";
            this.cbColorCode.Size = new System.Drawing.Size(39, 21);
            this.cbColorCode.TabIndex = 20;
            this.cbColorCode.SelectedIndexChanged += new System.EventHandler(this.ColorCode_Changed);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(468, 786);
            this.tabControl1.TabIndex = 26;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lblColorPreview);
            this.tabPage1.Controls.Add(this.cbColorPreview);
            this.tabPage1.Controls.Add(this.btnExportSprite);
            this.tabPage1.Controls.Add(this.btnChangeBGImage);
            this.tabPage1.Controls.Add(this.chkSnapToGrid);
            this.tabPage1.Controls.Add(this.gbSprite);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(460, 760);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Sprite Properties";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lblColorPreview
            // 
            this.lblColorPreview.AutoSize = true;
            this.lblColorPreview.Location = new System.Drawing.Point(308, 688);
            this.lblColorPreview.Name = "lblColorPreview";
            this.lblColorPreview.Size = new System.Drawing.Size(72, 13);
            this.lblColorPreview.TabIndex = 60;
            this.lblColorPreview.Text = "Color Preview";
            // 
            // cbColorPreview
            // 
            this.cbColorPreview.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColorPreview.FormattingEnabled = true;
            this.cbColorPreview.Location = new System.Drawing.Point(382, 684);
            this.cbColorPreview.Name = "cbColorPreview";
            this.cbColorPreview.Size = new System.Drawing.Size(39, 21);
            this.cbColorPreview.TabIndex = 59;
            this.cbColorPreview.SelectedIndexChanged += new System.EventHandler(this.ColorPreview_Changed);
            // 
            // btnExportSprite
            // 
            this.btnExportSprite.Location = new System.Drawing.Point(176, 640);
            this.btnExportSprite.Name = "btnExportSprite";
            this.btnExportSprite.Size = new System.Drawing.Size(75, 23);
            this.btnExportSprite.TabIndex = 58;
            this.btnExportSprite.Text = "Export Sprite";
            this.btnExportSprite.UseVisualStyleBackColor = true;
            this.btnExportSprite.Click += new System.EventHandler(this.btnExportSprite_Click);
            // 
            // btnChangeBGImage
            // 
            this.btnChangeBGImage.Location = new System.Drawing.Point(300, 656);
            this.btnChangeBGImage.Name = "btnChangeBGImage";
            this.btnChangeBGImage.Size = new System.Drawing.Size(124, 23);
            this.btnChangeBGImage.TabIndex = 57;
            this.btnChangeBGImage.Text = "Change BG Image";
            this.btnChangeBGImage.UseVisualStyleBackColor = true;
            this.btnChangeBGImage.Click += new System.EventHandler(this.btnChangeBGImage_Click);
            // 
            // chkSnapToGrid
            // 
            this.chkSnapToGrid.AutoSize = true;
            this.chkSnapToGrid.Location = new System.Drawing.Point(343, 633);
            this.chkSnapToGrid.Name = "chkSnapToGrid";
            this.chkSnapToGrid.Size = new System.Drawing.Size(89, 17);
            this.chkSnapToGrid.TabIndex = 56;
            this.chkSnapToGrid.Text = "Snap To Grid";
            this.chkSnapToGrid.UseVisualStyleBackColor = true;
            this.chkSnapToGrid.CheckedChanged += new System.EventHandler(this.chkSnapToGrid_CheckedChanged);
            // 
            // gbSprite
            // 
            this.gbSprite.Controls.Add(this.tableLayoutPanel1);
            this.gbSprite.Location = new System.Drawing.Point(10, 6);
            this.gbSprite.Margin = new System.Windows.Forms.Padding(2);
            this.gbSprite.Name = "gbSprite";
            this.gbSprite.Padding = new System.Windows.Forms.Padding(2);
            this.gbSprite.Size = new System.Drawing.Size(443, 104);
            this.gbSprite.TabIndex = 29;
            this.gbSprite.TabStop = false;
            this.gbSprite.Text = "Sprite Properties";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 31.84713F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 68.15286F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 272F));
            this.tableLayoutPanel1.Controls.Add(this.tbLookupBlock, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbSpriteGroup, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label15, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label10, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbSprites, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnChangeCRamSize, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.tbCRamSize, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.label17, 3, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 15);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(439, 87);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tbLookupBlock
            // 
            this.tbLookupBlock.Location = new System.Drawing.Point(48, 29);
            this.tbLookupBlock.Margin = new System.Windows.Forms.Padding(2);
            this.tbLookupBlock.Name = "tbLookupBlock";
            this.tbLookupBlock.ReadOnly = true;
            this.tbLookupBlock.Size = new System.Drawing.Size(96, 20);
            this.tbLookupBlock.TabIndex = 64;
            // 
            // tbSpriteGroup
            // 
            this.tbSpriteGroup.Location = new System.Drawing.Point(48, 2);
            this.tbSpriteGroup.Margin = new System.Windows.Forms.Padding(2);
            this.tbSpriteGroup.Name = "tbSpriteGroup";
            this.tbSpriteGroup.ReadOnly = true;
            this.tbSpriteGroup.Size = new System.Drawing.Size(96, 20);
            this.tbSpriteGroup.TabIndex = 65;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(3, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(36, 13);
            this.label15.TabIndex = 63;
            this.label15.Text = "Group";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 27);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(37, 27);
            this.label10.TabIndex = 62;
            this.label10.Text = "Lookup Block";
            // 
            // cbSprites
            // 
            this.cbSprites.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSprites.FormattingEnabled = true;
            this.cbSprites.Location = new System.Drawing.Point(48, 56);
            this.cbSprites.Margin = new System.Windows.Forms.Padding(2);
            this.cbSprites.Name = "cbSprites";
            this.cbSprites.Size = new System.Drawing.Size(96, 21);
            this.cbSprites.TabIndex = 60;
            this.cbSprites.SelectedIndexChanged += new System.EventHandler(this.SpriteList_Changed);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 54);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(34, 13);
            this.label7.TabIndex = 61;
            this.label7.Text = "Sprite";
            // 
            // btnChangeCRamSize
            // 
            this.btnChangeCRamSize.Location = new System.Drawing.Point(168, 56);
            this.btnChangeCRamSize.Margin = new System.Windows.Forms.Padding(2);
            this.btnChangeCRamSize.Name = "btnChangeCRamSize";
            this.btnChangeCRamSize.Size = new System.Drawing.Size(110, 22);
            this.btnChangeCRamSize.TabIndex = 0;
            this.btnChangeCRamSize.Text = "Change CRam Size";
            this.btnChangeCRamSize.UseVisualStyleBackColor = true;
            this.btnChangeCRamSize.Click += new System.EventHandler(this.btnChangeCRamSize_Click);
            // 
            // tbCRamSize
            // 
            this.tbCRamSize.Location = new System.Drawing.Point(169, 30);
            this.tbCRamSize.MaxLength = 10;
            this.tbCRamSize.MaxValue = ((uint)(0u));
            this.tbCRamSize.MinValue = ((uint)(0u));
            this.tbCRamSize.Name = "tbCRamSize";
            this.tbCRamSize.Size = new System.Drawing.Size(39, 20);
            this.tbCRamSize.TabIndex = 66;
            this.tbCRamSize.Text = "0";
            this.tbCRamSize.Value = ((uint)(0u));
            this.tbCRamSize.TextChanged += new System.EventHandler(this.tbCRamSize_TextChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(169, 6);
            this.label17.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(59, 13);
            this.label17.TabIndex = 67;
            this.label17.Text = "CRam Size";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.panelDataBuffer);
            this.groupBox2.Controls.Add(this.chkAutoSelectData);
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Controls.Add(this.tableLayoutPanel2);
            this.groupBox2.Location = new System.Drawing.Point(6, 115);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(9, 10, 9, 10);
            this.groupBox2.Size = new System.Drawing.Size(448, 293);
            this.groupBox2.TabIndex = 28;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Sprite Group";
            // 
            // panelDataBuffer
            // 
            this.panelDataBuffer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDataBuffer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDataBuffer.Location = new System.Drawing.Point(131, 23);
            this.panelDataBuffer.Margin = new System.Windows.Forms.Padding(4);
            this.panelDataBuffer.Name = "panelDataBuffer";
            this.panelDataBuffer.Size = new System.Drawing.Size(308, 223);
            this.panelDataBuffer.TabIndex = 28;
            // 
            // chkAutoSelectData
            // 
            this.chkAutoSelectData.AutoSize = true;
            this.chkAutoSelectData.Location = new System.Drawing.Point(332, 8);
            this.chkAutoSelectData.Margin = new System.Windows.Forms.Padding(2);
            this.chkAutoSelectData.Name = "chkAutoSelectData";
            this.chkAutoSelectData.Size = new System.Drawing.Size(107, 17);
            this.chkAutoSelectData.TabIndex = 55;
            this.chkAutoSelectData.Text = "Auto Select Data";
            this.chkAutoSelectData.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAddGroup);
            this.panel1.Controls.Add(this.btnRemoveGroup);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(131, 246);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(308, 37);
            this.panel1.TabIndex = 1;
            // 
            // btnAddGroup
            // 
            this.btnAddGroup.Location = new System.Drawing.Point(173, 6);
            this.btnAddGroup.Margin = new System.Windows.Forms.Padding(2);
            this.btnAddGroup.Name = "btnAddGroup";
            this.btnAddGroup.Size = new System.Drawing.Size(62, 22);
            this.btnAddGroup.TabIndex = 31;
            this.btnAddGroup.Text = "Add";
            this.btnAddGroup.UseVisualStyleBackColor = true;
            this.btnAddGroup.Click += new System.EventHandler(this.btnAddGroup_Click);
            // 
            // btnRemoveGroup
            // 
            this.btnRemoveGroup.Location = new System.Drawing.Point(241, 6);
            this.btnRemoveGroup.Margin = new System.Windows.Forms.Padding(2);
            this.btnRemoveGroup.Name = "btnRemoveGroup";
            this.btnRemoveGroup.Size = new System.Drawing.Size(62, 22);
            this.btnRemoveGroup.TabIndex = 1;
            this.btnRemoveGroup.Text = "Remove";
            this.btnRemoveGroup.UseVisualStyleBackColor = true;
            this.btnRemoveGroup.Click += new System.EventHandler(this.btnRemoveGroup_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tableLayoutPanel2.Controls.Add(this.label5, 0, 7);
            this.tableLayoutPanel2.Controls.Add(this.label16, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.label6, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.label9, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.cbGroup, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkFlipY, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.cbWidth, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.tbYOffset, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.label8, 0, 8);
            this.tableLayoutPanel2.Controls.Add(this.cbHeight, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.cbColorCode, 1, 8);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.label4, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.tbXOffset, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.chkFlipX, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.cbTileOffset, 1, 7);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(9, 23);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 9;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(122, 260);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 178);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 13);
            this.label5.TabIndex = 34;
            this.label5.Text = "Tile Offset";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(3, 54);
            this.label16.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(33, 13);
            this.label16.TabIndex = 32;
            this.label16.Text = "Flip Y";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 30);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 13);
            this.label6.TabIndex = 31;
            this.label6.Text = "Flip X";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 6);
            this.label9.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(36, 13);
            this.label9.TabIndex = 30;
            this.label9.Text = "Group";
            // 
            // cbGroup
            // 
            this.cbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGroup.FormattingEnabled = true;
            this.cbGroup.Location = new System.Drawing.Point(69, 3);
            this.cbGroup.Name = "cbGroup";
            this.cbGroup.Size = new System.Drawing.Size(37, 21);
            this.cbGroup.TabIndex = 29;
            this.cbGroup.SelectedIndexChanged += new System.EventHandler(this.TileGroup_Changed);
            // 
            // tbYOffset
            // 
            this.tbYOffset.Location = new System.Drawing.Point(69, 147);
            this.tbYOffset.MaxLength = 10;
            this.tbYOffset.MaxValue = ((uint)(0u));
            this.tbYOffset.MinValue = ((uint)(0u));
            this.tbYOffset.Name = "tbYOffset";
            this.tbYOffset.Size = new System.Drawing.Size(39, 20);
            this.tbYOffset.TabIndex = 13;
            this.tbYOffset.Text = "0";
            this.tbYOffset.Value = ((uint)(0u));
            this.tbYOffset.TextChanged += new System.EventHandler(this.tbYOffset_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 102);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Height";
            // 
            // tbXOffset
            // 
            this.tbXOffset.Location = new System.Drawing.Point(69, 123);
            this.tbXOffset.MaxLength = 10;
            this.tbXOffset.MaxValue = ((uint)(0u));
            this.tbXOffset.MinValue = ((uint)(0u));
            this.tbXOffset.Name = "tbXOffset";
            this.tbXOffset.Size = new System.Drawing.Size(39, 20);
            this.tbXOffset.TabIndex = 12;
            this.tbXOffset.Text = "0";
            this.tbXOffset.Value = ((uint)(0u));
            this.tbXOffset.TextChanged += new System.EventHandler(this.tbXOffset_TextChanged);
            // 
            // cbTileOffset
            // 
            this.cbTileOffset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTileOffset.FormattingEnabled = true;
            this.cbTileOffset.Location = new System.Drawing.Point(69, 175);
            this.cbTileOffset.Name = "cbTileOffset";
            this.cbTileOffset.Size = new System.Drawing.Size(37, 21);
            this.cbTileOffset.TabIndex = 35;
            this.cbTileOffset.SelectedIndexChanged += new System.EventHandler(this.TileOffset_Changed);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkAutoWidth);
            this.groupBox1.Controls.Add(this.flowLayoutPanel1);
            this.groupBox1.Controls.Add(this.cbDestination);
            this.groupBox1.Controls.Add(this.lblSharedData);
            this.groupBox1.Controls.Add(this.btnIsolateData);
            this.groupBox1.Controls.Add(this.btnAddData);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.btnRemoveData);
            this.groupBox1.Controls.Add(this.cbData);
            this.groupBox1.Controls.Add(this.panelDataBlockContainer);
            this.groupBox1.Controls.Add(this.tbSource);
            this.groupBox1.Controls.Add(this.tbLength);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Location = new System.Drawing.Point(6, 412);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(448, 200);
            this.groupBox1.TabIndex = 28;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Data";
            // 
            // chkAutoWidth
            // 
            this.chkAutoWidth.AutoSize = true;
            this.chkAutoWidth.Location = new System.Drawing.Point(320, 24);
            this.chkAutoWidth.Name = "chkAutoWidth";
            this.chkAutoWidth.Size = new System.Drawing.Size(112, 17);
            this.chkAutoWidth.TabIndex = 64;
            this.chkAutoWidth.Text = "Auto Select Width";
            this.chkAutoWidth.UseVisualStyleBackColor = true;
            this.chkAutoWidth.CheckedChanged += new System.EventHandler(this.chkAutoWidth_CheckedChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.label18);
            this.flowLayoutPanel1.Controls.Add(this.rbDisplay1x);
            this.flowLayoutPanel1.Controls.Add(this.rbDisplay2x);
            this.flowLayoutPanel1.Controls.Add(this.rbDisplay4x);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(124, 24);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(192, 20);
            this.flowLayoutPanel1.TabIndex = 63;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(3, 3);
            this.label18.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(72, 13);
            this.label18.TabIndex = 64;
            this.label18.Text = "Display Width";
            // 
            // rbDisplay1x
            // 
            this.rbDisplay1x.AutoSize = true;
            this.rbDisplay1x.Location = new System.Drawing.Point(81, 0);
            this.rbDisplay1x.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.rbDisplay1x.Name = "rbDisplay1x";
            this.rbDisplay1x.Size = new System.Drawing.Size(31, 17);
            this.rbDisplay1x.TabIndex = 60;
            this.rbDisplay1x.TabStop = true;
            this.rbDisplay1x.Text = "1";
            this.rbDisplay1x.UseVisualStyleBackColor = true;
            this.rbDisplay1x.CheckedChanged += new System.EventHandler(this.rbDisplay1x_CheckedChanged);
            // 
            // rbDisplay2x
            // 
            this.rbDisplay2x.AutoSize = true;
            this.rbDisplay2x.Location = new System.Drawing.Point(118, 0);
            this.rbDisplay2x.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.rbDisplay2x.Name = "rbDisplay2x";
            this.rbDisplay2x.Size = new System.Drawing.Size(31, 17);
            this.rbDisplay2x.TabIndex = 61;
            this.rbDisplay2x.TabStop = true;
            this.rbDisplay2x.Text = "2";
            this.rbDisplay2x.UseVisualStyleBackColor = true;
            this.rbDisplay2x.CheckedChanged += new System.EventHandler(this.rbDisplay2x_CheckedChanged);
            // 
            // rbDisplay4x
            // 
            this.rbDisplay4x.AutoSize = true;
            this.rbDisplay4x.Location = new System.Drawing.Point(155, 0);
            this.rbDisplay4x.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.rbDisplay4x.Name = "rbDisplay4x";
            this.rbDisplay4x.Size = new System.Drawing.Size(31, 17);
            this.rbDisplay4x.TabIndex = 59;
            this.rbDisplay4x.TabStop = true;
            this.rbDisplay4x.Text = "4";
            this.rbDisplay4x.UseVisualStyleBackColor = true;
            this.rbDisplay4x.CheckedChanged += new System.EventHandler(this.rbDisplay4x_CheckedChanged);
            // 
            // cbDestination
            // 
            this.cbDestination.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDestination.FormattingEnabled = true;
            this.cbDestination.Location = new System.Drawing.Point(67, 99);
            this.cbDestination.Name = "cbDestination";
            this.cbDestination.Size = new System.Drawing.Size(50, 21);
            this.cbDestination.TabIndex = 54;
            this.cbDestination.SelectedIndexChanged += new System.EventHandler(this.Destination_Changed);
            // 
            // lblSharedData
            // 
            this.lblSharedData.AutoSize = true;
            this.lblSharedData.Location = new System.Drawing.Point(55, 173);
            this.lblSharedData.Name = "lblSharedData";
            this.lblSharedData.Size = new System.Drawing.Size(65, 13);
            this.lblSharedData.TabIndex = 32;
            this.lblSharedData.Text = "Shared: Yes";
            // 
            // btnIsolateData
            // 
            this.btnIsolateData.Location = new System.Drawing.Point(243, 165);
            this.btnIsolateData.Margin = new System.Windows.Forms.Padding(2);
            this.btnIsolateData.Name = "btnIsolateData";
            this.btnIsolateData.Size = new System.Drawing.Size(62, 22);
            this.btnIsolateData.TabIndex = 53;
            this.btnIsolateData.Text = "Isolate";
            this.btnIsolateData.UseVisualStyleBackColor = true;
            // 
            // btnAddData
            // 
            this.btnAddData.Location = new System.Drawing.Point(309, 165);
            this.btnAddData.Margin = new System.Windows.Forms.Padding(2);
            this.btnAddData.Name = "btnAddData";
            this.btnAddData.Size = new System.Drawing.Size(62, 22);
            this.btnAddData.TabIndex = 32;
            this.btnAddData.Text = "Add";
            this.btnAddData.UseVisualStyleBackColor = true;
            this.btnAddData.Click += new System.EventHandler(this.btnAddData_Click);
            // 
            // btnRemoveData
            // 
            this.btnRemoveData.Location = new System.Drawing.Point(375, 165);
            this.btnRemoveData.Margin = new System.Windows.Forms.Padding(2);
            this.btnRemoveData.Name = "btnRemoveData";
            this.btnRemoveData.Size = new System.Drawing.Size(62, 22);
            this.btnRemoveData.TabIndex = 31;
            this.btnRemoveData.Text = "Remove";
            this.btnRemoveData.UseVisualStyleBackColor = true;
            this.btnRemoveData.Click += new System.EventHandler(this.btnRemoveData_Click);
            // 
            // tbSource
            // 
            this.tbSource.Enabled = false;
            this.tbSource.Location = new System.Drawing.Point(69, 74);
            this.tbSource.MaxLength = 10;
            this.tbSource.MaxValue = ((uint)(0u));
            this.tbSource.MinValue = ((uint)(0u));
            this.tbSource.Name = "tbSource";
            this.tbSource.Size = new System.Drawing.Size(50, 20);
            this.tbSource.TabIndex = 45;
            this.tbSource.Text = "0";
            this.tbSource.Value = ((uint)(0u));
            // 
            // tbLength
            // 
            this.tbLength.Location = new System.Drawing.Point(69, 121);
            this.tbLength.MaxLength = 10;
            this.tbLength.MaxValue = ((uint)(0u));
            this.tbLength.MinValue = ((uint)(0u));
            this.tbLength.Name = "tbLength";
            this.tbLength.Size = new System.Drawing.Size(50, 20);
            this.tbLength.TabIndex = 48;
            this.tbLength.Text = "0";
            this.tbLength.Value = ((uint)(0u));
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(31, 100);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(29, 13);
            this.label11.TabIndex = 44;
            this.label11.Text = "Dest";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(24, 121);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(40, 13);
            this.label13.TabIndex = 49;
            this.label13.Text = "Length";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(23, 78);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 13);
            this.label12.TabIndex = 46;
            this.label12.Text = "Source";
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(580, 433);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(80, 17);
            this.checkBox3.TabIndex = 47;
            this.checkBox3.Text = "checkBox3";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1367, 24);
            this.menuStrip1.TabIndex = 23;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.spritePanelExtended);
            this.panel3.Controls.Add(this.graphicsPanelToolbar);
            this.panel3.Controls.Add(this.tabControl1);
            this.panel3.Controls.Add(this.checkBox3);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 24);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1367, 786);
            this.panel3.TabIndex = 22;
            // 
            // spritePanelExtended
            // 
            this.spritePanelExtended.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spritePanelExtended.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spritePanelExtended.Location = new System.Drawing.Point(468, 25);
            this.spritePanelExtended.Name = "spritePanelExtended";
            this.spritePanelExtended.SelectedIndex = -1;
            this.spritePanelExtended.Size = new System.Drawing.Size(899, 761);
            this.spritePanelExtended.TabIndex = 3;
            this.spritePanelExtended.SelectionChanged += new System.Action<int[]>(this.OnGroupSelectionChanged);
            this.spritePanelExtended.GroupBoxMove += new System.Action<int, int, int>(this.spritePanelExtended_GroupBoxMove);
            // 
            // graphicsPanelToolbar
            // 
            this.graphicsPanelToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.graphicsPanelToolbar.Location = new System.Drawing.Point(468, 0);
            this.graphicsPanelToolbar.Name = "graphicsPanelToolbar";
            this.graphicsPanelToolbar.Size = new System.Drawing.Size(899, 25);
            this.graphicsPanelToolbar.TabIndex = 48;
            // 
            // ViewSpriteExtended
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1367, 810);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.menuStrip1);
            this.Name = "ViewSpriteExtended";
            this.Text = "View Sprite Detail";
            this.panelDataBlockContainer.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.gbSprite.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cbData;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cbGroup;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox1;
        private ObreLor.Controls.BitEdit tbYOffset;
        private System.Windows.Forms.Label label4;
        private ObreLor.Controls.BitEdit tbXOffset;
        private ObreLor.Controls.TileDataViewer panelDataBuffer;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.ComboBox cbColorCode;
        private ObreLor.Controls.BitEdit tbLength;
        private ObreLor.Controls.BitEdit tbSource;
        private System.Windows.Forms.ComboBox cbWidth;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkFlipY;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panelDataBlockContainer;
        private System.Windows.Forms.CheckBox chkFlipX;
        private System.Windows.Forms.ComboBox cbHeight;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private ObreLor.Controls.SpritePanelExtended spritePanelExtended;
        private System.Windows.Forms.Button btnAddData;
        private System.Windows.Forms.Button btnRemoveData;
        private System.Windows.Forms.GroupBox gbSprite;
        private System.Windows.Forms.Button btnChangeCRamSize;
        private System.Windows.Forms.Button btnAddGroup;
        private System.Windows.Forms.Button btnRemoveGroup;
        private System.Windows.Forms.Button btnIsolateData;
        private System.Windows.Forms.Label lblSharedData;
        private System.Windows.Forms.TextBox tbSpriteGroup;
        private System.Windows.Forms.TextBox tbLookupBlock;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cbSprites;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label6;
        private ObreLor.Controls.TileDataViewer panelDataBlock;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbTileOffset;
        private System.Windows.Forms.ComboBox cbDestination;
        private System.Windows.Forms.CheckBox chkAutoSelectData;
        private ObreLor.Controls.BitEdit tbCRamSize;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.CheckBox chkSnapToGrid;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.RadioButton rbDisplay1x;
        private System.Windows.Forms.RadioButton rbDisplay2x;
        private System.Windows.Forms.RadioButton rbDisplay4x;
        private System.Windows.Forms.CheckBox chkAutoWidth;
        private System.Windows.Forms.Button btnChangeBGImage;
        private System.Windows.Forms.Button btnExportSprite;
        private System.Windows.Forms.Label lblColorPreview;
        private System.Windows.Forms.ComboBox cbColorPreview;
        private ObreLor.Controls.GraphicsToolbar graphicsPanelToolbar;
    }
}
