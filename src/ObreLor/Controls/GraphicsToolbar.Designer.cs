namespace ObreLor.Controls {
	partial class GraphicsToolbar {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.tbarMain = new System.Windows.Forms.ToolStrip();
			this.tsbZoomOut = new System.Windows.Forms.ToolStripButton();
			this.tsbZoomIn = new System.Windows.Forms.ToolStripButton();
			this.tsbZoom100 = new System.Windows.Forms.ToolStripButton();
			this.separatorCollisionOption = new System.Windows.Forms.ToolStripSeparator();
			this.btnClsnCmd = new System.Windows.Forms.ToolStripButton();
			this.btnClsnOpt1 = new System.Windows.Forms.ToolStripButton();
			this.btnClsnOpt2 = new System.Windows.Forms.ToolStripButton();
			this.btnClsnOpt3 = new System.Windows.Forms.ToolStripButton();
			this.btnClsnOpt4 = new System.Windows.Forms.ToolStripButton();
			this.btnClsnOpt6 = new System.Windows.Forms.ToolStripButton();
			this.btnClsnOpt5 = new System.Windows.Forms.ToolStripButton();
			this.separatorSpriteOutline = new System.Windows.Forms.ToolStripSeparator();
			this.tslOutline = new System.Windows.Forms.ToolStripLabel();
			this.tsbToggleSpriteOutline = new System.Windows.Forms.ToolStripButton();
			this.separatorCenterButton = new System.Windows.Forms.ToolStripSeparator();
			this.tsbCenter = new System.Windows.Forms.ToolStripButton();
			this.separatorOptions = new System.Windows.Forms.ToolStripSeparator();
			this.tsbAxisOptions = new System.Windows.Forms.ToolStripSplitButton();
			this.miAxisVisible = new System.Windows.Forms.ToolStripMenuItem();
			this.fixedCenterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.axisStyleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.miAxisStyle1 = new System.Windows.Forms.ToolStripMenuItem();
			this.miAxisStyle2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.miSetAxisColor = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbBGOptions = new System.Windows.Forms.ToolStripSplitButton();
			this.setImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tbarMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbarMain
			// 
			this.tbarMain.AllowMerge = false;
			this.tbarMain.GripMargin = new System.Windows.Forms.Padding(0);
			this.tbarMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbZoomOut,
			this.tsbZoomIn,
			this.tsbZoom100,
			this.separatorCollisionOption,
			this.btnClsnCmd,
			this.btnClsnOpt1,
			this.btnClsnOpt2,
			this.btnClsnOpt3,
			this.btnClsnOpt4,
			this.btnClsnOpt6,
			this.btnClsnOpt5,
			this.separatorSpriteOutline,
			this.tslOutline,
			this.tsbToggleSpriteOutline,
			this.separatorCenterButton,
			this.tsbCenter,
			this.separatorOptions,
			this.tsbAxisOptions,
			this.tsbBGOptions});
			this.tbarMain.Location = new System.Drawing.Point(0, 0);
			this.tbarMain.Name = "tbarMain";
			this.tbarMain.Size = new System.Drawing.Size(1031, 25);
			this.tbarMain.TabIndex = 4;
			this.tbarMain.Text = "toolStrip1";
			// 
			// tsbZoomOut
			// 
			this.tsbZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbZoomOut.Name = "tsbZoomOut";
			this.tsbZoomOut.Size = new System.Drawing.Size(23, 22);
			this.tsbZoomOut.Text = "Z-";
			this.tsbZoomOut.Click += new System.EventHandler(this.tsbZoomOut_Click);
			// 
			// tsbZoomIn
			// 
			this.tsbZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbZoomIn.Name = "tsbZoomIn";
			this.tsbZoomIn.Size = new System.Drawing.Size(26, 22);
			this.tsbZoomIn.Text = "Z+";
			this.tsbZoomIn.Click += new System.EventHandler(this.tsbZoomIn_Click);
			// 
			// tsbZoom100
			// 
			this.tsbZoom100.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbZoom100.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbZoom100.Name = "tsbZoom100";
			this.tsbZoom100.Size = new System.Drawing.Size(39, 22);
			this.tsbZoom100.Text = "100%";
			this.tsbZoom100.Click += new System.EventHandler(this.tsbZoom100_Click);
			// 
			// separatorCollisionOption
			// 
			this.separatorCollisionOption.Name = "separatorCollisionOption";
			this.separatorCollisionOption.Size = new System.Drawing.Size(6, 25);
			// 
			// btnClsnCmd
			// 
			this.btnClsnCmd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnClsnCmd.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnClsnCmd.Name = "btnClsnCmd";
			this.btnClsnCmd.Size = new System.Drawing.Size(47, 22);
			this.btnClsnCmd.Text = "Inflate:";
			// 
			// btnClsnOpt1
			// 
			this.btnClsnOpt1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnClsnOpt1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnClsnOpt1.Name = "btnClsnOpt1";
			this.btnClsnOpt1.Size = new System.Drawing.Size(23, 22);
			this.btnClsnOpt1.Text = "B";
			// 
			// btnClsnOpt2
			// 
			this.btnClsnOpt2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnClsnOpt2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnClsnOpt2.Name = "btnClsnOpt2";
			this.btnClsnOpt2.Size = new System.Drawing.Size(23, 22);
			this.btnClsnOpt2.Text = "Hi";
			// 
			// btnClsnOpt3
			// 
			this.btnClsnOpt3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnClsnOpt3.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnClsnOpt3.Name = "btnClsnOpt3";
			this.btnClsnOpt3.Size = new System.Drawing.Size(29, 22);
			this.btnClsnOpt3.Text = "Md";
			// 
			// btnClsnOpt4
			// 
			this.btnClsnOpt4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnClsnOpt4.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnClsnOpt4.Name = "btnClsnOpt4";
			this.btnClsnOpt4.Size = new System.Drawing.Size(27, 22);
			this.btnClsnOpt4.Text = "LW";
			// 
			// btnClsnOpt6
			// 
			this.btnClsnOpt6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnClsnOpt6.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnClsnOpt6.Name = "btnClsnOpt6";
			this.btnClsnOpt6.Size = new System.Drawing.Size(29, 22);
			this.btnClsnOpt6.Text = "At1";
			// 
			// btnClsnOpt5
			// 
			this.btnClsnOpt5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnClsnOpt5.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnClsnOpt5.Name = "btnClsnOpt5";
			this.btnClsnOpt5.Size = new System.Drawing.Size(29, 22);
			this.btnClsnOpt5.Text = "At2";
			// 
			// separatorSpriteOutline
			// 
			this.separatorSpriteOutline.Name = "separatorSpriteOutline";
			this.separatorSpriteOutline.Size = new System.Drawing.Size(6, 25);
			// 
			// tslOutline
			// 
			this.tslOutline.Name = "tslOutline";
			this.tslOutline.Size = new System.Drawing.Size(52, 22);
			this.tslOutline.Text = "Outline :";
			// 
			// tsbToggleSpriteOutline
			// 
			this.tsbToggleSpriteOutline.CheckOnClick = true;
			this.tsbToggleSpriteOutline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbToggleSpriteOutline.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbToggleSpriteOutline.Name = "tsbToggleSpriteOutline";
			this.tsbToggleSpriteOutline.Size = new System.Drawing.Size(41, 22);
			this.tsbToggleSpriteOutline.Text = "Sprite";
			this.tsbToggleSpriteOutline.CheckedChanged += new System.EventHandler(this.tsbToggleSpriteOutline_CheckedChanged);
			// 
			// separatorCenterButton
			// 
			this.separatorCenterButton.Name = "separatorCenterButton";
			this.separatorCenterButton.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbCenter
			// 
			this.tsbCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbCenter.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbCenter.Name = "tsbCenter";
			this.tsbCenter.Size = new System.Drawing.Size(46, 22);
			this.tsbCenter.Text = "Center";
			this.tsbCenter.Click += new System.EventHandler(this.tsbCenter_Click);
			// 
			// separatorOptions
			// 
			this.separatorOptions.Name = "separatorOptions";
			this.separatorOptions.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbAxisOptions
			// 
			this.tsbAxisOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbAxisOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miAxisVisible,
			this.fixedCenterToolStripMenuItem,
			this.axisStyleToolStripMenuItem});
			this.tsbAxisOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbAxisOptions.Name = "tsbAxisOptions";
			this.tsbAxisOptions.Size = new System.Drawing.Size(45, 22);
			this.tsbAxisOptions.Tag = "Axis";
			this.tsbAxisOptions.Text = "Axis";
			this.tsbAxisOptions.DropDownOpening += new System.EventHandler(this.tsbAxisOptions_DropDownOpening);
			// 
			// miAxisVisible
			// 
			this.miAxisVisible.Checked = true;
			this.miAxisVisible.CheckOnClick = true;
			this.miAxisVisible.CheckState = System.Windows.Forms.CheckState.Checked;
			this.miAxisVisible.Name = "miAxisVisible";
			this.miAxisVisible.Size = new System.Drawing.Size(180, 22);
			this.miAxisVisible.Text = "Axis Visible";
			this.miAxisVisible.CheckedChanged += new System.EventHandler(this.miAxisVisible_CheckedChanged);
			// 
			// fixedCenterToolStripMenuItem
			// 
			this.fixedCenterToolStripMenuItem.CheckOnClick = true;
			this.fixedCenterToolStripMenuItem.Name = "fixedCenterToolStripMenuItem";
			this.fixedCenterToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.fixedCenterToolStripMenuItem.Text = "Axis: Fixed Center";
			this.fixedCenterToolStripMenuItem.CheckedChanged += new System.EventHandler(this.fixedCenterToolStripMenuItem_CheckedChanged);
			// 
			// axisStyleToolStripMenuItem
			// 
			this.axisStyleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miAxisStyle1,
			this.miAxisStyle2,
			this.toolStripSeparator4,
			this.miSetAxisColor});
			this.axisStyleToolStripMenuItem.Name = "axisStyleToolStripMenuItem";
			this.axisStyleToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.axisStyleToolStripMenuItem.Text = "Axis Style";
			this.axisStyleToolStripMenuItem.DropDownOpening += new System.EventHandler(this.axisStyleToolStripMenuItem_DropDownOpening);
			// 
			// miAxisStyle1
			// 
			this.miAxisStyle1.CheckOnClick = true;
			this.miAxisStyle1.Name = "miAxisStyle1";
			this.miAxisStyle1.Size = new System.Drawing.Size(180, 22);
			this.miAxisStyle1.Text = "Axis Style 1";
			this.miAxisStyle1.CheckedChanged += new System.EventHandler(this.miAxisStyle1_CheckedChanged);
			// 
			// miAxisStyle2
			// 
			this.miAxisStyle2.CheckOnClick = true;
			this.miAxisStyle2.Name = "miAxisStyle2";
			this.miAxisStyle2.Size = new System.Drawing.Size(180, 22);
			this.miAxisStyle2.Text = "Axis Style 2";
			this.miAxisStyle2.CheckedChanged += new System.EventHandler(this.miAxisStyle2_CheckedChanged);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(177, 6);
			// 
			// miSetAxisColor
			// 
			this.miSetAxisColor.Name = "miSetAxisColor";
			this.miSetAxisColor.Size = new System.Drawing.Size(180, 22);
			this.miSetAxisColor.Text = "Set Axis Color";
			this.miSetAxisColor.Click += new System.EventHandler(this.miSetAxisColor_Click);
			// 
			// tsbBGOptions
			// 
			this.tsbBGOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbBGOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.setImageToolStripMenuItem,
			this.setColorToolStripMenuItem});
			this.tsbBGOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbBGOptions.Name = "tsbBGOptions";
			this.tsbBGOptions.Size = new System.Drawing.Size(87, 22);
			this.tsbBGOptions.Text = "Background";
			// 
			// setImageToolStripMenuItem
			// 
			this.setImageToolStripMenuItem.Name = "setImageToolStripMenuItem";
			this.setImageToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
			this.setImageToolStripMenuItem.Text = "Set Image";
			this.setImageToolStripMenuItem.Click += new System.EventHandler(this.setImageToolStripMenuItem_Click);
			// 
			// setColorToolStripMenuItem
			// 
			this.setColorToolStripMenuItem.Name = "setColorToolStripMenuItem";
			this.setColorToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
			this.setColorToolStripMenuItem.Text = "Set Color";
			this.setColorToolStripMenuItem.Click += new System.EventHandler(this.setColorToolStripMenuItem_Click);
			// 
			// GraphicsToolbar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tbarMain);
			this.Name = "GraphicsToolbar";
			this.Size = new System.Drawing.Size(1031, 25);
			this.tbarMain.ResumeLayout(false);
			this.tbarMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.ToolStrip tbarMain;
		private System.Windows.Forms.ToolStripButton tsbZoomOut;
		private System.Windows.Forms.ToolStripButton tsbZoomIn;
		private System.Windows.Forms.ToolStripButton tsbZoom100;
		private System.Windows.Forms.ToolStripSeparator separatorCollisionOption;
		private System.Windows.Forms.ToolStripLabel tslOutline;
		private System.Windows.Forms.ToolStripButton tsbToggleSpriteOutline;
		private System.Windows.Forms.ToolStripSeparator separatorCenterButton;
		private System.Windows.Forms.ToolStripButton tsbCenter;
		private System.Windows.Forms.ToolStripSeparator separatorOptions;
		private System.Windows.Forms.ToolStripSplitButton tsbAxisOptions;
		private System.Windows.Forms.ToolStripMenuItem miAxisVisible;
		private System.Windows.Forms.ToolStripMenuItem fixedCenterToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem axisStyleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem miAxisStyle1;
		private System.Windows.Forms.ToolStripMenuItem miAxisStyle2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem miSetAxisColor;
		private System.Windows.Forms.ToolStripButton btnClsnCmd;
		private System.Windows.Forms.ToolStripButton btnClsnOpt6;
		private System.Windows.Forms.ToolStripButton btnClsnOpt5;
		private System.Windows.Forms.ToolStripButton btnClsnOpt4;
		private System.Windows.Forms.ToolStripButton btnClsnOpt3;
		private System.Windows.Forms.ToolStripButton btnClsnOpt2;
		private System.Windows.Forms.ToolStripButton btnClsnOpt1;
		private System.Windows.Forms.ToolStripSeparator separatorSpriteOutline;
		private System.Windows.Forms.ToolStripSplitButton tsbBGOptions;
		private System.Windows.Forms.ToolStripMenuItem setImageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setColorToolStripMenuItem;
	}
}
