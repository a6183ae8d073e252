namespace ObreLor.Forms
{
	partial class FormModifyCharacterPallet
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
			this.groupPallet = new System.Windows.Forms.GroupBox();
			this.btnLoadPallet = new System.Windows.Forms.Button();
			this.trackRed = new System.Windows.Forms.TrackBar();
			this.palletControl = new LorleRel.PalletControl();
			this.trackBlue = new System.Windows.Forms.TrackBar();
			this.lblG = new System.Windows.Forms.Label();
			this.lblR = new System.Windows.Forms.Label();
			this.lblB = new System.Windows.Forms.Label();
			this.rbAdjustColor = new System.Windows.Forms.RadioButton();
			this.trackGreen = new System.Windows.Forms.TrackBar();
			this.rbSetColor = new System.Windows.Forms.RadioButton();
			this.lblSpriteIndex = new System.Windows.Forms.Label();
			this.groupBoxPalletSelect = new System.Windows.Forms.GroupBox();
			this.panel = new System.Windows.Forms.Panel();
			this.lblPalletGroup = new System.Windows.Forms.Label();
			this.cbPalletGroup = new System.Windows.Forms.ComboBox();
			this.lblColorBank = new System.Windows.Forms.Label();
			this.cbColorBank = new System.Windows.Forms.ComboBox();
			this.cbAutoSelectSprite = new System.Windows.Forms.CheckBox();
			this.cbUnit = new System.Windows.Forms.ComboBox();
			this.tbSpriteIndex = new LorleRel.BitEdit();
			this.lblUnit = new System.Windows.Forms.Label();
			this.cbPallet = new System.Windows.Forms.ComboBox();
			this.lblPallet = new System.Windows.Forms.Label();
			this.lblDefinition = new System.Windows.Forms.Label();
			this.gbPalletDetails = new System.Windows.Forms.GroupBox();
			this.btnIsolate = new System.Windows.Forms.Button();
			this.btnClearPallet = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.btnClearDef = new System.Windows.Forms.Button();
			this.lvPalletDef = new ObreLor.Controls.PalletDefListView();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnViewReferences = new System.Windows.Forms.Button();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.lblUsedByOtherEntity = new System.Windows.Forms.Label();
			this.lblUsedByOtherColor = new System.Windows.Forms.Label();
			this.lblOtherCharacterValue = new System.Windows.Forms.Label();
			this.lblOutsideResourceValue = new System.Windows.Forms.Label();
			this.lblOtherColorValue = new System.Windows.Forms.Label();
			this.lblUsedByOutside = new System.Windows.Forms.Label();
			this.lblUsedByOtherChar = new System.Windows.Forms.Label();
			this.lblOtherEntityValue = new System.Windows.Forms.Label();
			this.lblOtherDefValue = new System.Windows.Forms.Label();
			this.lblUsedByOtherDef = new System.Windows.Forms.Label();
			this.menuStripMain = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.createPalletGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.loadDreamcastPalletsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.groupPallet.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackRed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBlue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackGreen)).BeginInit();
			this.groupBoxPalletSelect.SuspendLayout();
			this.panel.SuspendLayout();
			this.gbPalletDetails.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.menuStripMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupPallet
			// 
			this.groupPallet.Controls.Add(this.btnLoadPallet);
			this.groupPallet.Controls.Add(this.trackRed);
			this.groupPallet.Controls.Add(this.palletControl);
			this.groupPallet.Controls.Add(this.trackBlue);
			this.groupPallet.Controls.Add(this.lblG);
			this.groupPallet.Controls.Add(this.lblR);
			this.groupPallet.Controls.Add(this.lblB);
			this.groupPallet.Controls.Add(this.rbAdjustColor);
			this.groupPallet.Controls.Add(this.trackGreen);
			this.groupPallet.Controls.Add(this.rbSetColor);
			this.groupPallet.Location = new System.Drawing.Point(736, 32);
			this.groupPallet.Name = "groupPallet";
			this.groupPallet.Size = new System.Drawing.Size(178, 367);
			this.groupPallet.TabIndex = 34;
			this.groupPallet.TabStop = false;
			this.groupPallet.Text = "Pallet";
			// 
			// btnLoadPallet
			// 
			this.btnLoadPallet.Location = new System.Drawing.Point(95, 330);
			this.btnLoadPallet.Name = "btnLoadPallet";
			this.btnLoadPallet.Size = new System.Drawing.Size(77, 23);
			this.btnLoadPallet.TabIndex = 54;
			this.btnLoadPallet.Text = "Load Pallet";
			this.btnLoadPallet.UseVisualStyleBackColor = true;
			this.btnLoadPallet.Click += new System.EventHandler(this.OnClickLoadPallet);
			// 
			// trackRed
			// 
			this.trackRed.AutoSize = false;
			this.trackRed.Location = new System.Drawing.Point(16, 179);
			this.trackRed.Name = "trackRed";
			this.trackRed.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackRed.Size = new System.Drawing.Size(44, 96);
			this.trackRed.TabIndex = 41;
			this.trackRed.TickFrequency = 0;
			this.trackRed.TickStyle = System.Windows.Forms.TickStyle.Both;
			// 
			// palletControl
			// 
			this.palletControl.Location = new System.Drawing.Point(23, 24);
			this.palletControl.Name = "palletControl";
			this.palletControl.Size = new System.Drawing.Size(137, 137);
			this.palletControl.TabIndex = 30;
			// 
			// trackBlue
			// 
			this.trackBlue.AutoSize = false;
			this.trackBlue.Location = new System.Drawing.Point(116, 179);
			this.trackBlue.Name = "trackBlue";
			this.trackBlue.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBlue.Size = new System.Drawing.Size(44, 96);
			this.trackBlue.TabIndex = 47;
			this.trackBlue.TickFrequency = 0;
			this.trackBlue.TickStyle = System.Windows.Forms.TickStyle.Both;
			// 
			// lblG
			// 
			this.lblG.AutoSize = true;
			this.lblG.Location = new System.Drawing.Point(79, 280);
			this.lblG.Name = "lblG";
			this.lblG.Size = new System.Drawing.Size(15, 13);
			this.lblG.TabIndex = 44;
			this.lblG.Text = "G";
			// 
			// lblR
			// 
			this.lblR.AutoSize = true;
			this.lblR.Location = new System.Drawing.Point(15, 280);
			this.lblR.Name = "lblR";
			this.lblR.Size = new System.Drawing.Size(33, 13);
			this.lblR.TabIndex = 43;
			this.lblR.Text = "R: 31";
			// 
			// lblB
			// 
			this.lblB.AutoSize = true;
			this.lblB.Location = new System.Drawing.Point(129, 280);
			this.lblB.Name = "lblB";
			this.lblB.Size = new System.Drawing.Size(14, 13);
			this.lblB.TabIndex = 45;
			this.lblB.Text = "B";
			// 
			// rbAdjustColor
			// 
			this.rbAdjustColor.AutoSize = true;
			this.rbAdjustColor.Location = new System.Drawing.Point(6, 336);
			this.rbAdjustColor.Name = "rbAdjustColor";
			this.rbAdjustColor.Size = new System.Drawing.Size(81, 17);
			this.rbAdjustColor.TabIndex = 50;
			this.rbAdjustColor.TabStop = true;
			this.rbAdjustColor.Text = "Adjust Color";
			this.rbAdjustColor.UseVisualStyleBackColor = true;
			this.rbAdjustColor.CheckedChanged += new System.EventHandler(this.OnCheckAdjustColor);
			// 
			// trackGreen
			// 
			this.trackGreen.AutoSize = false;
			this.trackGreen.Location = new System.Drawing.Point(66, 179);
			this.trackGreen.Name = "trackGreen";
			this.trackGreen.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackGreen.Size = new System.Drawing.Size(44, 96);
			this.trackGreen.TabIndex = 46;
			this.trackGreen.TickFrequency = 0;
			this.trackGreen.TickStyle = System.Windows.Forms.TickStyle.Both;
			// 
			// rbSetColor
			// 
			this.rbSetColor.AutoSize = true;
			this.rbSetColor.Location = new System.Drawing.Point(6, 313);
			this.rbSetColor.Name = "rbSetColor";
			this.rbSetColor.Size = new System.Drawing.Size(68, 17);
			this.rbSetColor.TabIndex = 49;
			this.rbSetColor.TabStop = true;
			this.rbSetColor.Text = "Set Color";
			this.rbSetColor.UseVisualStyleBackColor = true;
			this.rbSetColor.CheckedChanged += new System.EventHandler(this.OnCheckSetColor);
			// 
			// lblSpriteIndex
			// 
			this.lblSpriteIndex.AutoSize = true;
			this.lblSpriteIndex.Location = new System.Drawing.Point(16, 42);
			this.lblSpriteIndex.Name = "lblSpriteIndex";
			this.lblSpriteIndex.Size = new System.Drawing.Size(63, 13);
			this.lblSpriteIndex.TabIndex = 0;
			this.lblSpriteIndex.Text = "Sprite Index";
			// 
			// groupBoxPalletSelect
			// 
			this.groupBoxPalletSelect.Controls.Add(this.panel);
			this.groupBoxPalletSelect.Location = new System.Drawing.Point(12, 32);
			this.groupBoxPalletSelect.Name = "groupBoxPalletSelect";
			this.groupBoxPalletSelect.Size = new System.Drawing.Size(235, 207);
			this.groupBoxPalletSelect.TabIndex = 32;
			this.groupBoxPalletSelect.TabStop = false;
			this.groupBoxPalletSelect.Text = "Select Pallet";
			// 
			// panel
			// 
			this.panel.Controls.Add(this.lblPalletGroup);
			this.panel.Controls.Add(this.cbPalletGroup);
			this.panel.Controls.Add(this.lblColorBank);
			this.panel.Controls.Add(this.cbColorBank);
			this.panel.Controls.Add(this.cbAutoSelectSprite);
			this.panel.Controls.Add(this.lblSpriteIndex);
			this.panel.Controls.Add(this.cbUnit);
			this.panel.Controls.Add(this.tbSpriteIndex);
			this.panel.Controls.Add(this.lblUnit);
			this.panel.Location = new System.Drawing.Point(10, 23);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(219, 177);
			this.panel.TabIndex = 32;
			// 
			// lblPalletGroup
			// 
			this.lblPalletGroup.AutoSize = true;
			this.lblPalletGroup.Location = new System.Drawing.Point(16, 85);
			this.lblPalletGroup.Name = "lblPalletGroup";
			this.lblPalletGroup.Size = new System.Drawing.Size(65, 13);
			this.lblPalletGroup.TabIndex = 65;
			this.lblPalletGroup.Text = "Pallet Group";
			// 
			// cbPalletGroup
			// 
			this.cbPalletGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPalletGroup.FormattingEnabled = true;
			this.cbPalletGroup.Location = new System.Drawing.Point(19, 101);
			this.cbPalletGroup.Name = "cbPalletGroup";
			this.cbPalletGroup.Size = new System.Drawing.Size(155, 21);
			this.cbPalletGroup.TabIndex = 64;
			this.cbPalletGroup.SelectionChangeCommitted += new System.EventHandler(this.OnPalletGroupChangeCommitted);
			// 
			// lblColorBank
			// 
			this.lblColorBank.AutoSize = true;
			this.lblColorBank.Location = new System.Drawing.Point(13, 125);
			this.lblColorBank.Name = "lblColorBank";
			this.lblColorBank.Size = new System.Drawing.Size(59, 13);
			this.lblColorBank.TabIndex = 60;
			this.lblColorBank.Text = "Color Bank";
			// 
			// cbColorBank
			// 
			this.cbColorBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbColorBank.FormattingEnabled = true;
			this.cbColorBank.Location = new System.Drawing.Point(16, 141);
			this.cbColorBank.Name = "cbColorBank";
			this.cbColorBank.Size = new System.Drawing.Size(155, 21);
			this.cbColorBank.TabIndex = 58;
			this.cbColorBank.SelectionChangeCommitted += new System.EventHandler(this.OnColorBankChangeCommitted);
			// 
			// cbAutoSelectSprite
			// 
			this.cbAutoSelectSprite.AutoSize = true;
			this.cbAutoSelectSprite.Location = new System.Drawing.Point(16, 61);
			this.cbAutoSelectSprite.Name = "cbAutoSelectSprite";
			this.cbAutoSelectSprite.Size = new System.Drawing.Size(151, 17);
			this.cbAutoSelectSprite.TabIndex = 54;
			this.cbAutoSelectSprite.Text = "Select Sprite Automatically";
			this.cbAutoSelectSprite.UseVisualStyleBackColor = true;
			this.cbAutoSelectSprite.CheckedChanged += new System.EventHandler(this.cbAutoSelectSprite_CheckedChanged);
			// 
			// cbUnit
			// 
			this.cbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbUnit.FormattingEnabled = true;
			this.cbUnit.Location = new System.Drawing.Point(94, 8);
			this.cbUnit.Name = "cbUnit";
			this.cbUnit.Size = new System.Drawing.Size(99, 21);
			this.cbUnit.TabIndex = 53;
			this.cbUnit.SelectionChangeCommitted += new System.EventHandler(this.OnUnitSelectChangeCommitted);
			// 
			// tbSpriteIndex
			// 
			this.tbSpriteIndex.Location = new System.Drawing.Point(94, 35);
			this.tbSpriteIndex.MaxLength = 16;
			this.tbSpriteIndex.MaxValue = ((uint)(0u));
			this.tbSpriteIndex.MinValue = ((uint)(0u));
			this.tbSpriteIndex.Name = "tbSpriteIndex";
			this.tbSpriteIndex.Size = new System.Drawing.Size(67, 20);
			this.tbSpriteIndex.TabIndex = 25;
			this.tbSpriteIndex.Tag = "2";
			this.tbSpriteIndex.Text = "0";
			this.tbSpriteIndex.Value = ((uint)(0u));
			// 
			// lblUnit
			// 
			this.lblUnit.AutoSize = true;
			this.lblUnit.Location = new System.Drawing.Point(13, 11);
			this.lblUnit.Name = "lblUnit";
			this.lblUnit.Size = new System.Drawing.Size(26, 13);
			this.lblUnit.TabIndex = 52;
			this.lblUnit.Text = "Unit";
			// 
			// cbPallet
			// 
			this.cbPallet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPallet.FormattingEnabled = true;
			this.cbPallet.Location = new System.Drawing.Point(364, 33);
			this.cbPallet.Name = "cbPallet";
			this.cbPallet.Size = new System.Drawing.Size(85, 21);
			this.cbPallet.TabIndex = 59;
			this.cbPallet.SelectionChangeCommitted += new System.EventHandler(this.OnPalletChangeCommitted);
			// 
			// lblPallet
			// 
			this.lblPallet.AutoSize = true;
			this.lblPallet.Location = new System.Drawing.Point(361, 17);
			this.lblPallet.Name = "lblPallet";
			this.lblPallet.Size = new System.Drawing.Size(33, 13);
			this.lblPallet.TabIndex = 61;
			this.lblPallet.Text = "Pallet";
			// 
			// lblDefinition
			// 
			this.lblDefinition.AutoSize = true;
			this.lblDefinition.Location = new System.Drawing.Point(6, 22);
			this.lblDefinition.Name = "lblDefinition";
			this.lblDefinition.Size = new System.Drawing.Size(80, 13);
			this.lblDefinition.TabIndex = 63;
			this.lblDefinition.Text = "Pallet Definition";
			// 
			// gbPalletDetails
			// 
			this.gbPalletDetails.Controls.Add(this.btnIsolate);
			this.gbPalletDetails.Controls.Add(this.btnClearPallet);
			this.gbPalletDetails.Controls.Add(this.button2);
			this.gbPalletDetails.Controls.Add(this.btnClearDef);
			this.gbPalletDetails.Controls.Add(this.lvPalletDef);
			this.gbPalletDetails.Controls.Add(this.cbPallet);
			this.gbPalletDetails.Controls.Add(this.lblPallet);
			this.gbPalletDetails.Controls.Add(this.lblDefinition);
			this.gbPalletDetails.Location = new System.Drawing.Point(253, 33);
			this.gbPalletDetails.Name = "gbPalletDetails";
			this.gbPalletDetails.Size = new System.Drawing.Size(466, 366);
			this.gbPalletDetails.TabIndex = 35;
			this.gbPalletDetails.TabStop = false;
			this.gbPalletDetails.Text = "Pallet Details";
			// 
			// btnIsolate
			// 
			this.btnIsolate.Location = new System.Drawing.Point(364, 161);
			this.btnIsolate.Name = "btnIsolate";
			this.btnIsolate.Size = new System.Drawing.Size(96, 23);
			this.btnIsolate.TabIndex = 68;
			this.btnIsolate.Text = "Isolate Definition";
			this.btnIsolate.UseVisualStyleBackColor = true;
			this.btnIsolate.Click += new System.EventHandler(this.btnIsolate_Click);
			// 
			// btnClearPallet
			// 
			this.btnClearPallet.Location = new System.Drawing.Point(364, 136);
			this.btnClearPallet.Name = "btnClearPallet";
			this.btnClearPallet.Size = new System.Drawing.Size(96, 23);
			this.btnClearPallet.TabIndex = 67;
			this.btnClearPallet.Text = "Clear Pallet";
			this.btnClearPallet.UseVisualStyleBackColor = true;
			this.btnClearPallet.Click += new System.EventHandler(this.btnClearReference_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(364, 107);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(96, 23);
			this.button2.TabIndex = 66;
			this.button2.Text = "Save Definition";
			this.button2.UseVisualStyleBackColor = true;
			// 
			// btnClearDef
			// 
			this.btnClearDef.Location = new System.Drawing.Point(364, 79);
			this.btnClearDef.Name = "btnClearDef";
			this.btnClearDef.Size = new System.Drawing.Size(96, 23);
			this.btnClearDef.TabIndex = 65;
			this.btnClearDef.Text = "Clear Definition";
			this.btnClearDef.UseVisualStyleBackColor = true;
			this.btnClearDef.Click += new System.EventHandler(this.btnClearDef_Click);
			// 
			// lvPalletDef
			// 
			this.lvPalletDef.FullRowSelect = true;
			this.lvPalletDef.HideSelection = false;
			this.lvPalletDef.Location = new System.Drawing.Point(9, 38);
			this.lvPalletDef.MultiSelect = false;
			this.lvPalletDef.Name = "lvPalletDef";
			this.lvPalletDef.Size = new System.Drawing.Size(349, 314);
			this.lvPalletDef.TabIndex = 64;
			this.lvPalletDef.UseCompatibleStateImageBehavior = false;
			this.lvPalletDef.View = System.Windows.Forms.View.Details;
			this.lvPalletDef.SelectedIndexChanged += new System.EventHandler(this.OnChangePalletDef);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnViewReferences);
			this.groupBox1.Controls.Add(this.tableLayoutPanel1);
			this.groupBox1.Location = new System.Drawing.Point(12, 245);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(235, 154);
			this.groupBox1.TabIndex = 36;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Used By";
			// 
			// btnViewReferences
			// 
			this.btnViewReferences.Enabled = false;
			this.btnViewReferences.Location = new System.Drawing.Point(122, 125);
			this.btnViewReferences.Name = "btnViewReferences";
			this.btnViewReferences.Size = new System.Drawing.Size(107, 23);
			this.btnViewReferences.TabIndex = 1;
			this.btnViewReferences.Text = "View References";
			this.btnViewReferences.UseVisualStyleBackColor = true;
			this.btnViewReferences.Click += new System.EventHandler(this.btnViewReferences_Click);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 178F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.lblUsedByOtherEntity, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.lblUsedByOtherColor, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.lblOtherCharacterValue, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblOutsideResourceValue, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.lblOtherColorValue, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.lblUsedByOutside, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.lblUsedByOtherChar, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblOtherEntityValue, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.lblOtherDefValue, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.lblUsedByOtherDef, 0, 4);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(10, 19);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 5;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(219, 98);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// lblUsedByOtherEntity
			// 
			this.lblUsedByOtherEntity.AutoSize = true;
			this.lblUsedByOtherEntity.Location = new System.Drawing.Point(3, 54);
			this.lblUsedByOtherEntity.Name = "lblUsedByOtherEntity";
			this.lblUsedByOtherEntity.Size = new System.Drawing.Size(62, 13);
			this.lblUsedByOtherEntity.TabIndex = 6;
			this.lblUsedByOtherEntity.Text = "Other Entity";
			// 
			// lblUsedByOtherColor
			// 
			this.lblUsedByOtherColor.AutoSize = true;
			this.lblUsedByOtherColor.Location = new System.Drawing.Point(3, 36);
			this.lblUsedByOtherColor.Name = "lblUsedByOtherColor";
			this.lblUsedByOtherColor.Size = new System.Drawing.Size(60, 13);
			this.lblUsedByOtherColor.TabIndex = 4;
			this.lblUsedByOtherColor.Text = "Other Color";
			// 
			// lblOtherCharacterValue
			// 
			this.lblOtherCharacterValue.AutoSize = true;
			this.lblOtherCharacterValue.Location = new System.Drawing.Point(181, 18);
			this.lblOtherCharacterValue.Name = "lblOtherCharacterValue";
			this.lblOtherCharacterValue.Size = new System.Drawing.Size(22, 13);
			this.lblOtherCharacterValue.TabIndex = 3;
			this.lblOtherCharacterValue.Text = "NA";
			// 
			// lblOutsideResourceValue
			// 
			this.lblOutsideResourceValue.AutoSize = true;
			this.lblOutsideResourceValue.Location = new System.Drawing.Point(181, 0);
			this.lblOutsideResourceValue.Name = "lblOutsideResourceValue";
			this.lblOutsideResourceValue.Size = new System.Drawing.Size(22, 13);
			this.lblOutsideResourceValue.TabIndex = 1;
			this.lblOutsideResourceValue.Text = "NA";
			// 
			// lblOtherColorValue
			// 
			this.lblOtherColorValue.AutoSize = true;
			this.lblOtherColorValue.Location = new System.Drawing.Point(181, 36);
			this.lblOtherColorValue.Name = "lblOtherColorValue";
			this.lblOtherColorValue.Size = new System.Drawing.Size(22, 13);
			this.lblOtherColorValue.TabIndex = 5;
			this.lblOtherColorValue.Text = "NA";
			// 
			// lblUsedByOutside
			// 
			this.lblUsedByOutside.AutoSize = true;
			this.lblUsedByOutside.Location = new System.Drawing.Point(3, 0);
			this.lblUsedByOutside.Name = "lblUsedByOutside";
			this.lblUsedByOutside.Size = new System.Drawing.Size(97, 13);
			this.lblUsedByOutside.TabIndex = 2;
			this.lblUsedByOutside.Text = "Outside Resources";
			// 
			// lblUsedByOtherChar
			// 
			this.lblUsedByOtherChar.AutoSize = true;
			this.lblUsedByOtherChar.Location = new System.Drawing.Point(3, 18);
			this.lblUsedByOtherChar.Name = "lblUsedByOtherChar";
			this.lblUsedByOtherChar.Size = new System.Drawing.Size(82, 13);
			this.lblUsedByOtherChar.TabIndex = 0;
			this.lblUsedByOtherChar.Text = "Other Character";
			// 
			// lblOtherEntityValue
			// 
			this.lblOtherEntityValue.AutoSize = true;
			this.lblOtherEntityValue.Location = new System.Drawing.Point(181, 54);
			this.lblOtherEntityValue.Name = "lblOtherEntityValue";
			this.lblOtherEntityValue.Size = new System.Drawing.Size(22, 13);
			this.lblOtherEntityValue.TabIndex = 7;
			this.lblOtherEntityValue.Text = "NA";
			// 
			// lblOtherDefValue
			// 
			this.lblOtherDefValue.AutoSize = true;
			this.lblOtherDefValue.Location = new System.Drawing.Point(181, 72);
			this.lblOtherDefValue.Name = "lblOtherDefValue";
			this.lblOtherDefValue.Size = new System.Drawing.Size(22, 13);
			this.lblOtherDefValue.TabIndex = 9;
			this.lblOtherDefValue.Text = "NA";
			// 
			// lblUsedByOtherDef
			// 
			this.lblUsedByOtherDef.AutoSize = true;
			this.lblUsedByOtherDef.Location = new System.Drawing.Point(3, 72);
			this.lblUsedByOtherDef.Name = "lblUsedByOtherDef";
			this.lblUsedByOtherDef.Size = new System.Drawing.Size(53, 13);
			this.lblUsedByOtherDef.TabIndex = 8;
			this.lblUsedByOtherDef.Text = "Other Def";
			// 
			// menuStripMain
			// 
			this.menuStripMain.AllowMerge = false;
			this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem,
			this.toolsToolStripMenuItem});
			this.menuStripMain.Location = new System.Drawing.Point(0, 0);
			this.menuStripMain.Name = "menuStripMain";
			this.menuStripMain.Size = new System.Drawing.Size(932, 24);
			this.menuStripMain.TabIndex = 37;
			this.menuStripMain.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// toolsToolStripMenuItem
			// 
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.createPalletGroupToolStripMenuItem,
			this.loadDreamcastPalletsToolStripMenuItem});
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			this.toolsToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
			this.toolsToolStripMenuItem.Text = "&Tools";
			// 
			// createPalletGroupToolStripMenuItem
			// 
			this.createPalletGroupToolStripMenuItem.Name = "createPalletGroupToolStripMenuItem";
			this.createPalletGroupToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.createPalletGroupToolStripMenuItem.Text = "Create Pallet Group";
			this.createPalletGroupToolStripMenuItem.Click += new System.EventHandler(this.createPalletGroupToolStripMenuItem_Click);
			// 
			// loadDreamcastPalletsToolStripMenuItem
			// 
			this.loadDreamcastPalletsToolStripMenuItem.Name = "loadDreamcastPalletsToolStripMenuItem";
			this.loadDreamcastPalletsToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.loadDreamcastPalletsToolStripMenuItem.Text = "Load &Dreamcast Pallets";
			this.loadDreamcastPalletsToolStripMenuItem.Click += new System.EventHandler(this.OnClickLoadDreamcastPallets);
			// 
			// FormModifyCharacterPallet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(932, 410);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.gbPalletDetails);
			this.Controls.Add(this.groupPallet);
			this.Controls.Add(this.groupBoxPalletSelect);
			this.Controls.Add(this.menuStripMain);
			this.MainMenuStrip = this.menuStripMain;
			this.Name = "FormModifyCharacterPallet";
			this.Text = "Modify Character Pallet";
			this.groupPallet.ResumeLayout(false);
			this.groupPallet.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackRed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBlue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackGreen)).EndInit();
			this.groupBoxPalletSelect.ResumeLayout(false);
			this.panel.ResumeLayout(false);
			this.panel.PerformLayout();
			this.gbPalletDetails.ResumeLayout(false);
			this.gbPalletDetails.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.menuStripMain.ResumeLayout(false);
			this.menuStripMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.GroupBox groupPallet;
		private System.Windows.Forms.Button btnLoadPallet;
		private System.Windows.Forms.TrackBar trackRed;
		private LorleRel.PalletControl palletControl;
		private System.Windows.Forms.TrackBar trackBlue;
		private System.Windows.Forms.Label lblG;
		private System.Windows.Forms.Label lblR;
		private System.Windows.Forms.Label lblB;
		private System.Windows.Forms.RadioButton rbAdjustColor;
		private System.Windows.Forms.TrackBar trackGreen;
		private System.Windows.Forms.RadioButton rbSetColor;
		private System.Windows.Forms.Label lblSpriteIndex;
		private LorleRel.BitEdit tbSpriteIndex;
		private System.Windows.Forms.GroupBox groupBoxPalletSelect;
		private System.Windows.Forms.Panel panel;
		private System.Windows.Forms.Label lblPalletGroup;
		private System.Windows.Forms.ComboBox cbPalletGroup;
		private System.Windows.Forms.Label lblDefinition;
		private System.Windows.Forms.Label lblPallet;
		private System.Windows.Forms.Label lblColorBank;
		private System.Windows.Forms.ComboBox cbPallet;
		private System.Windows.Forms.ComboBox cbColorBank;
		private System.Windows.Forms.CheckBox cbAutoSelectSprite;
		private System.Windows.Forms.ComboBox cbUnit;
		private System.Windows.Forms.Label lblUnit;
		private System.Windows.Forms.GroupBox gbPalletDetails;
		private ObreLor.Controls.PalletDefListView lvPalletDef;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button btnClearDef;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label lblOtherCharacterValue;
		private System.Windows.Forms.Label lblOutsideResourceValue;
		private System.Windows.Forms.Label lblOtherColorValue;
		private System.Windows.Forms.Label lblUsedByOutside;
		private System.Windows.Forms.Label lblUsedByOtherChar;
		private System.Windows.Forms.Label lblUsedByOtherColor;
		private System.Windows.Forms.Label lblUsedByOtherEntity;
		private System.Windows.Forms.Label lblOtherEntityValue;
		private System.Windows.Forms.Label lblOtherDefValue;
		private System.Windows.Forms.Label lblUsedByOtherDef;
		private System.Windows.Forms.Button btnViewReferences;
		private System.Windows.Forms.Button btnIsolate;
		private System.Windows.Forms.Button btnClearPallet;
		private System.Windows.Forms.MenuStrip menuStripMain;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem createPalletGroupToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem loadDreamcastPalletsToolStripMenuItem;
	}
}
