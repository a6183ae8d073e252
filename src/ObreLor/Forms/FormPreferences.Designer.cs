namespace ObreLor.Forms
{
    partial class FormPreferences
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
            this.tabControlPreferences = new System.Windows.Forms.TabControl();
            this.tabMain = new System.Windows.Forms.TabPage();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbDirectoryConfig = new System.Windows.Forms.GroupBox();
            this.btnPathJJClear = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.rbJJCombined = new System.Windows.Forms.RadioButton();
            this.rbJJSeparated = new System.Windows.Forms.RadioButton();
            this.lblGameJJBA = new System.Windows.Forms.Label();
            this.btnSelectJJ = new System.Windows.Forms.Button();
            this.tbPathJJ = new System.Windows.Forms.TextBox();
            this.btnPathNGClear = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rbNGCombined = new System.Windows.Forms.RadioButton();
            this.rbNGSeparated = new System.Windows.Forms.RadioButton();
            this.lblGameNG = new System.Windows.Forms.Label();
            this.btnSelectNG = new System.Windows.Forms.Button();
            this.tbPathNG = new System.Windows.Forms.TextBox();
            this.btnPath3SClear = new System.Windows.Forms.Button();
            this.btnPath2IClear = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rb3SCombined = new System.Windows.Forms.RadioButton();
            this.rb3SSeparated = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rb2ICombined = new System.Windows.Forms.RadioButton();
            this.rb2ISeparated = new System.Windows.Forms.RadioButton();
            this.lblGame3S = new System.Windows.Forms.Label();
            this.lblGame2I = new System.Windows.Forms.Label();
            this.btnSelect3s = new System.Windows.Forms.Button();
            this.btnSelect2i = new System.Windows.Forms.Button();
            this.cbAutoLoad = new System.Windows.Forms.CheckBox();
            this.tbPath2I = new System.Windows.Forms.TextBox();
            this.tbPath3S = new System.Windows.Forms.TextBox();
            this.tabControlPreferences.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.gbDirectoryConfig.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlPreferences
            // 
            this.tabControlPreferences.Controls.Add(this.tabMain);
            this.tabControlPreferences.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPreferences.Location = new System.Drawing.Point(0, 0);
            this.tabControlPreferences.Name = "tabControlPreferences";
            this.tabControlPreferences.SelectedIndex = 0;
            this.tabControlPreferences.Size = new System.Drawing.Size(558, 393);
            this.tabControlPreferences.TabIndex = 0;
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.btnOK);
            this.tabMain.Controls.Add(this.btnCancel);
            this.tabMain.Controls.Add(this.gbDirectoryConfig);
            this.tabMain.Location = new System.Drawing.Point(4, 22);
            this.tabMain.Name = "tabMain";
            this.tabMain.Padding = new System.Windows.Forms.Padding(3);
            this.tabMain.Size = new System.Drawing.Size(550, 367);
            this.tabMain.TabIndex = 0;
            this.tabMain.Text = "Main";
            this.tabMain.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(350, 297);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(431, 297);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gbDirectoryConfig
            // 
            this.gbDirectoryConfig.Controls.Add(this.btnPathJJClear);
            this.gbDirectoryConfig.Controls.Add(this.panel4);
            this.gbDirectoryConfig.Controls.Add(this.lblGameJJBA);
            this.gbDirectoryConfig.Controls.Add(this.btnSelectJJ);
            this.gbDirectoryConfig.Controls.Add(this.tbPathJJ);
            this.gbDirectoryConfig.Controls.Add(this.btnPathNGClear);
            this.gbDirectoryConfig.Controls.Add(this.panel3);
            this.gbDirectoryConfig.Controls.Add(this.lblGameNG);
            this.gbDirectoryConfig.Controls.Add(this.btnSelectNG);
            this.gbDirectoryConfig.Controls.Add(this.tbPathNG);
            this.gbDirectoryConfig.Controls.Add(this.btnPath3SClear);
            this.gbDirectoryConfig.Controls.Add(this.btnPath2IClear);
            this.gbDirectoryConfig.Controls.Add(this.panel2);
            this.gbDirectoryConfig.Controls.Add(this.panel1);
            this.gbDirectoryConfig.Controls.Add(this.lblGame3S);
            this.gbDirectoryConfig.Controls.Add(this.lblGame2I);
            this.gbDirectoryConfig.Controls.Add(this.btnSelect3s);
            this.gbDirectoryConfig.Controls.Add(this.btnSelect2i);
            this.gbDirectoryConfig.Controls.Add(this.cbAutoLoad);
            this.gbDirectoryConfig.Controls.Add(this.tbPath2I);
            this.gbDirectoryConfig.Controls.Add(this.tbPath3S);
            this.gbDirectoryConfig.Location = new System.Drawing.Point(8, 6);
            this.gbDirectoryConfig.Name = "gbDirectoryConfig";
            this.gbDirectoryConfig.Size = new System.Drawing.Size(534, 285);
            this.gbDirectoryConfig.TabIndex = 3;
            this.gbDirectoryConfig.TabStop = false;
            this.gbDirectoryConfig.Text = "Rom Loading";
            // 
            // btnPathJJClear
            // 
            this.btnPathJJClear.Location = new System.Drawing.Point(389, 232);
            this.btnPathJJClear.Name = "btnPathJJClear";
            this.btnPathJJClear.Size = new System.Drawing.Size(68, 23);
            this.btnPathJJClear.TabIndex = 21;
            this.btnPathJJClear.Text = "Clear";
            this.btnPathJJClear.UseVisualStyleBackColor = true;
            this.btnPathJJClear.Click += new System.EventHandler(this.btnPathJJClear_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.rbJJCombined);
            this.panel4.Controls.Add(this.rbJJSeparated);
            this.panel4.Location = new System.Drawing.Point(187, 209);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(200, 21);
            this.panel4.TabIndex = 20;
            // 
            // rbJJCombined
            // 
            this.rbJJCombined.AutoSize = true;
            this.rbJJCombined.Location = new System.Drawing.Point(39, 3);
            this.rbJJCombined.Name = "rbJJCombined";
            this.rbJJCombined.Size = new System.Drawing.Size(72, 17);
            this.rbJJCombined.TabIndex = 7;
            this.rbJJCombined.TabStop = true;
            this.rbJJCombined.Text = "Combined";
            this.rbJJCombined.UseVisualStyleBackColor = true;
            // 
            // rbJJSeparated
            // 
            this.rbJJSeparated.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbJJSeparated.AutoSize = true;
            this.rbJJSeparated.Location = new System.Drawing.Point(123, 3);
            this.rbJJSeparated.Name = "rbJJSeparated";
            this.rbJJSeparated.Size = new System.Drawing.Size(74, 17);
            this.rbJJSeparated.TabIndex = 8;
            this.rbJJSeparated.TabStop = true;
            this.rbJJSeparated.Text = "Separated";
            this.rbJJSeparated.UseVisualStyleBackColor = true;
            // 
            // lblGameJJBA
            // 
            this.lblGameJJBA.AutoSize = true;
            this.lblGameJJBA.Location = new System.Drawing.Point(17, 213);
            this.lblGameJJBA.Name = "lblGameJJBA";
            this.lblGameJJBA.Size = new System.Drawing.Size(118, 13);
            this.lblGameJJBA.TabIndex = 19;
            this.lblGameJJBA.Text = "Jojos Bizarre Adventure";
            // 
            // btnSelectJJ
            // 
            this.btnSelectJJ.Location = new System.Drawing.Point(460, 232);
            this.btnSelectJJ.Name = "btnSelectJJ";
            this.btnSelectJJ.Size = new System.Drawing.Size(68, 23);
            this.btnSelectJJ.TabIndex = 18;
            this.btnSelectJJ.Text = "Select";
            this.btnSelectJJ.UseVisualStyleBackColor = true;
            this.btnSelectJJ.Click += new System.EventHandler(this.btnSelectJJ_Click);
            // 
            // tbPathJJ
            // 
            this.tbPathJJ.Location = new System.Drawing.Point(20, 234);
            this.tbPathJJ.Name = "tbPathJJ";
            this.tbPathJJ.ReadOnly = true;
            this.tbPathJJ.Size = new System.Drawing.Size(366, 20);
            this.tbPathJJ.TabIndex = 17;
            // 
            // btnPathNGClear
            // 
            this.btnPathNGClear.Location = new System.Drawing.Point(389, 85);
            this.btnPathNGClear.Name = "btnPathNGClear";
            this.btnPathNGClear.Size = new System.Drawing.Size(68, 23);
            this.btnPathNGClear.TabIndex = 16;
            this.btnPathNGClear.Text = "Clear";
            this.btnPathNGClear.UseVisualStyleBackColor = true;
            this.btnPathNGClear.Click += new System.EventHandler(this.btnPathNGClear_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rbNGCombined);
            this.panel3.Controls.Add(this.rbNGSeparated);
            this.panel3.Location = new System.Drawing.Point(186, 62);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(200, 21);
            this.panel3.TabIndex = 15;
            // 
            // rbNGCombined
            // 
            this.rbNGCombined.AutoSize = true;
            this.rbNGCombined.Location = new System.Drawing.Point(39, 3);
            this.rbNGCombined.Name = "rbNGCombined";
            this.rbNGCombined.Size = new System.Drawing.Size(72, 17);
            this.rbNGCombined.TabIndex = 7;
            this.rbNGCombined.TabStop = true;
            this.rbNGCombined.Text = "Combined";
            this.rbNGCombined.UseVisualStyleBackColor = true;
            // 
            // rbNGSeparated
            // 
            this.rbNGSeparated.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbNGSeparated.AutoSize = true;
            this.rbNGSeparated.Location = new System.Drawing.Point(123, 3);
            this.rbNGSeparated.Name = "rbNGSeparated";
            this.rbNGSeparated.Size = new System.Drawing.Size(74, 17);
            this.rbNGSeparated.TabIndex = 8;
            this.rbNGSeparated.TabStop = true;
            this.rbNGSeparated.Text = "Separated";
            this.rbNGSeparated.UseVisualStyleBackColor = true;
            // 
            // lblGameNG
            // 
            this.lblGameNG.AutoSize = true;
            this.lblGameNG.Location = new System.Drawing.Point(17, 66);
            this.lblGameNG.Name = "lblGameNG";
            this.lblGameNG.Size = new System.Drawing.Size(84, 13);
            this.lblGameNG.TabIndex = 14;
            this.lblGameNG.Text = "New Generation";
            // 
            // btnSelectNG
            // 
            this.btnSelectNG.Location = new System.Drawing.Point(460, 85);
            this.btnSelectNG.Name = "btnSelectNG";
            this.btnSelectNG.Size = new System.Drawing.Size(68, 23);
            this.btnSelectNG.TabIndex = 13;
            this.btnSelectNG.Text = "Select";
            this.btnSelectNG.UseVisualStyleBackColor = true;
            this.btnSelectNG.Click += new System.EventHandler(this.btnSelectNG_Click);
            // 
            // tbPathNG
            // 
            this.tbPathNG.Location = new System.Drawing.Point(20, 87);
            this.tbPathNG.Name = "tbPathNG";
            this.tbPathNG.ReadOnly = true;
            this.tbPathNG.Size = new System.Drawing.Size(366, 20);
            this.tbPathNG.TabIndex = 12;
            // 
            // btnPath3SClear
            // 
            this.btnPath3SClear.Location = new System.Drawing.Point(389, 183);
            this.btnPath3SClear.Name = "btnPath3SClear";
            this.btnPath3SClear.Size = new System.Drawing.Size(68, 23);
            this.btnPath3SClear.TabIndex = 11;
            this.btnPath3SClear.Text = "Clear";
            this.btnPath3SClear.UseVisualStyleBackColor = true;
            this.btnPath3SClear.Click += new System.EventHandler(this.btnPath3SClear_Click);
            // 
            // btnPath2IClear
            // 
            this.btnPath2IClear.Location = new System.Drawing.Point(389, 134);
            this.btnPath2IClear.Name = "btnPath2IClear";
            this.btnPath2IClear.Size = new System.Drawing.Size(68, 23);
            this.btnPath2IClear.TabIndex = 10;
            this.btnPath2IClear.Text = "Clear";
            this.btnPath2IClear.UseVisualStyleBackColor = true;
            this.btnPath2IClear.Click += new System.EventHandler(this.btnPath2IClear_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rb3SCombined);
            this.panel2.Controls.Add(this.rb3SSeparated);
            this.panel2.Location = new System.Drawing.Point(187, 160);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(200, 21);
            this.panel2.TabIndex = 9;
            // 
            // rb3SCombined
            // 
            this.rb3SCombined.AutoSize = true;
            this.rb3SCombined.Location = new System.Drawing.Point(39, 3);
            this.rb3SCombined.Name = "rb3SCombined";
            this.rb3SCombined.Size = new System.Drawing.Size(72, 17);
            this.rb3SCombined.TabIndex = 7;
            this.rb3SCombined.TabStop = true;
            this.rb3SCombined.Text = "Combined";
            this.rb3SCombined.UseVisualStyleBackColor = true;
            // 
            // rb3SSeparated
            // 
            this.rb3SSeparated.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rb3SSeparated.AutoSize = true;
            this.rb3SSeparated.Location = new System.Drawing.Point(123, 3);
            this.rb3SSeparated.Name = "rb3SSeparated";
            this.rb3SSeparated.Size = new System.Drawing.Size(74, 17);
            this.rb3SSeparated.TabIndex = 8;
            this.rb3SSeparated.TabStop = true;
            this.rb3SSeparated.Text = "Separated";
            this.rb3SSeparated.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rb2ICombined);
            this.panel1.Controls.Add(this.rb2ISeparated);
            this.panel1.Location = new System.Drawing.Point(186, 111);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 21);
            this.panel1.TabIndex = 6;
            // 
            // rb2ICombined
            // 
            this.rb2ICombined.AutoSize = true;
            this.rb2ICombined.Location = new System.Drawing.Point(39, 3);
            this.rb2ICombined.Name = "rb2ICombined";
            this.rb2ICombined.Size = new System.Drawing.Size(72, 17);
            this.rb2ICombined.TabIndex = 7;
            this.rb2ICombined.TabStop = true;
            this.rb2ICombined.Text = "Combined";
            this.rb2ICombined.UseVisualStyleBackColor = true;
            // 
            // rb2ISeparated
            // 
            this.rb2ISeparated.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rb2ISeparated.AutoSize = true;
            this.rb2ISeparated.Location = new System.Drawing.Point(123, 3);
            this.rb2ISeparated.Name = "rb2ISeparated";
            this.rb2ISeparated.Size = new System.Drawing.Size(74, 17);
            this.rb2ISeparated.TabIndex = 8;
            this.rb2ISeparated.TabStop = true;
            this.rb2ISeparated.Text = "Separated";
            this.rb2ISeparated.UseVisualStyleBackColor = true;
            // 
            // lblGame3S
            // 
            this.lblGame3S.AutoSize = true;
            this.lblGame3S.Location = new System.Drawing.Point(17, 164);
            this.lblGame3S.Name = "lblGame3S";
            this.lblGame3S.Size = new System.Drawing.Size(52, 13);
            this.lblGame3S.TabIndex = 6;
            this.lblGame3S.Text = "3rd Strike";
            // 
            // lblGame2I
            // 
            this.lblGame2I.AutoSize = true;
            this.lblGame2I.Location = new System.Drawing.Point(17, 115);
            this.lblGame2I.Name = "lblGame2I";
            this.lblGame2I.Size = new System.Drawing.Size(60, 13);
            this.lblGame2I.TabIndex = 5;
            this.lblGame2I.Text = "2nd Impact";
            // 
            // btnSelect3s
            // 
            this.btnSelect3s.Location = new System.Drawing.Point(460, 183);
            this.btnSelect3s.Name = "btnSelect3s";
            this.btnSelect3s.Size = new System.Drawing.Size(68, 23);
            this.btnSelect3s.TabIndex = 4;
            this.btnSelect3s.Text = "Select";
            this.btnSelect3s.UseVisualStyleBackColor = true;
            this.btnSelect3s.Click += new System.EventHandler(this.btnSelect3s_Click);
            // 
            // btnSelect2i
            // 
            this.btnSelect2i.Location = new System.Drawing.Point(460, 134);
            this.btnSelect2i.Name = "btnSelect2i";
            this.btnSelect2i.Size = new System.Drawing.Size(68, 23);
            this.btnSelect2i.TabIndex = 3;
            this.btnSelect2i.Text = "Select";
            this.btnSelect2i.UseVisualStyleBackColor = true;
            this.btnSelect2i.Click += new System.EventHandler(this.btnSelect2i_Click);
            // 
            // cbAutoLoad
            // 
            this.cbAutoLoad.AutoSize = true;
            this.cbAutoLoad.Location = new System.Drawing.Point(20, 33);
            this.cbAutoLoad.Name = "cbAutoLoad";
            this.cbAutoLoad.Size = new System.Drawing.Size(157, 17);
            this.cbAutoLoad.TabIndex = 2;
            this.cbAutoLoad.Text = "Automatically Load On Start";
            this.cbAutoLoad.UseVisualStyleBackColor = true;
            this.cbAutoLoad.CheckedChanged += new System.EventHandler(this.cbAutoLoad_CheckedChanged);
            // 
            // tbPath2I
            // 
            this.tbPath2I.Location = new System.Drawing.Point(20, 136);
            this.tbPath2I.Name = "tbPath2I";
            this.tbPath2I.ReadOnly = true;
            this.tbPath2I.Size = new System.Drawing.Size(366, 20);
            this.tbPath2I.TabIndex = 0;
            // 
            // tbPath3S
            // 
            this.tbPath3S.Location = new System.Drawing.Point(20, 185);
            this.tbPath3S.Name = "tbPath3S";
            this.tbPath3S.ReadOnly = true;
            this.tbPath3S.Size = new System.Drawing.Size(366, 20);
            this.tbPath3S.TabIndex = 1;
            // 
            // FormPreferences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(558, 393);
            this.Controls.Add(this.tabControlPreferences);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPreferences";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Preferences";
            this.tabControlPreferences.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.gbDirectoryConfig.ResumeLayout(false);
            this.gbDirectoryConfig.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabControlPreferences;
        private System.Windows.Forms.TabPage tabMain;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbDirectoryConfig;
        private System.Windows.Forms.Label lblGame3S;
        private System.Windows.Forms.Label lblGame2I;
        private System.Windows.Forms.Button btnSelect3s;
        private System.Windows.Forms.Button btnSelect2i;
        private System.Windows.Forms.CheckBox cbAutoLoad;
        private System.Windows.Forms.TextBox tbPath2I;
        private System.Windows.Forms.TextBox tbPath3S;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton rb3SCombined;
        private System.Windows.Forms.RadioButton rb3SSeparated;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rb2ICombined;
        private System.Windows.Forms.RadioButton rb2ISeparated;
        private System.Windows.Forms.Button btnPath3SClear;
        private System.Windows.Forms.Button btnPath2IClear;
        private System.Windows.Forms.Button btnPathNGClear;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton rbNGCombined;
        private System.Windows.Forms.RadioButton rbNGSeparated;
        private System.Windows.Forms.Label lblGameNG;
        private System.Windows.Forms.Button btnSelectNG;
        private System.Windows.Forms.TextBox tbPathNG;
        private System.Windows.Forms.Button btnPathJJClear;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.RadioButton rbJJCombined;
        private System.Windows.Forms.RadioButton rbJJSeparated;
        private System.Windows.Forms.Label lblGameJJBA;
        private System.Windows.Forms.Button btnSelectJJ;
        private System.Windows.Forms.TextBox tbPathJJ;
    }
}
