namespace ObreLor.Forms.Base
{
    partial class NewProject
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbJojosVenture = new System.Windows.Forms.RadioButton();
            this.rbJojosBizarreAdventure = new System.Windows.Forms.RadioButton();
            this.lblProjectName = new System.Windows.Forms.Label();
            this.tbSourceDir = new System.Windows.Forms.TextBox();
            this.lblRomDir = new System.Windows.Forms.Label();
            this.btnSelectDir = new System.Windows.Forms.Button();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lblProjectDir = new System.Windows.Forms.Label();
            this.btnSelProjectDir = new System.Windows.Forms.Button();
            this.tbProjectDir = new System.Windows.Forms.TextBox();
            this.rbThirdStrike = new System.Windows.Forms.RadioButton();
            this.rbSecondImpact = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.rbNewGeneration = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbJojosVenture);
            this.groupBox1.Controls.Add(this.rbJojosBizarreAdventure);
            this.groupBox1.Controls.Add(this.lblProjectName);
            this.groupBox1.Controls.Add(this.tbSourceDir);
            this.groupBox1.Controls.Add(this.lblRomDir);
            this.groupBox1.Controls.Add(this.btnSelectDir);
            this.groupBox1.Controls.Add(this.tbName);
            this.groupBox1.Controls.Add(this.lblProjectDir);
            this.groupBox1.Controls.Add(this.btnSelProjectDir);
            this.groupBox1.Controls.Add(this.tbProjectDir);
            this.groupBox1.Controls.Add(this.rbThirdStrike);
            this.groupBox1.Controls.Add(this.rbSecondImpact);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.rbNewGeneration);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(415, 335);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Create New Project";
            // 
            // rbJojosVenture
            // 
            this.rbJojosVenture.AutoSize = true;
            this.rbJojosVenture.Enabled = false;
            this.rbJojosVenture.Location = new System.Drawing.Point(131, 48);
            this.rbJojosVenture.Name = "rbJojosVenture";
            this.rbJojosVenture.Size = new System.Drawing.Size(91, 17);
            this.rbJojosVenture.TabIndex = 14;
            this.rbJojosVenture.TabStop = true;
            this.rbJojosVenture.Text = "Jojo\'s Venture";
            this.rbJojosVenture.UseVisualStyleBackColor = true;
            // 
            // rbJojosBizarreAdventure
            // 
            this.rbJojosBizarreAdventure.AutoSize = true;
            this.rbJojosBizarreAdventure.Location = new System.Drawing.Point(131, 71);
            this.rbJojosBizarreAdventure.Name = "rbJojosBizarreAdventure";
            this.rbJojosBizarreAdventure.Size = new System.Drawing.Size(138, 17);
            this.rbJojosBizarreAdventure.TabIndex = 13;
            this.rbJojosBizarreAdventure.TabStop = true;
            this.rbJojosBizarreAdventure.Text = "Jojo\'s Bizarre Adventure";
            this.rbJojosBizarreAdventure.UseVisualStyleBackColor = true;
            // 
            // lblProjectName
            // 
            this.lblProjectName.AutoSize = true;
            this.lblProjectName.Location = new System.Drawing.Point(6, 131);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Size = new System.Drawing.Size(71, 13);
            this.lblProjectName.TabIndex = 12;
            this.lblProjectName.Text = "Project Name";
            // 
            // tbSourceDir
            // 
            this.tbSourceDir.Location = new System.Drawing.Point(9, 199);
            this.tbSourceDir.Name = "tbSourceDir";
            this.tbSourceDir.ReadOnly = true;
            this.tbSourceDir.Size = new System.Drawing.Size(400, 20);
            this.tbSourceDir.TabIndex = 10;
            // 
            // lblRomDir
            // 
            this.lblRomDir.AutoSize = true;
            this.lblRomDir.Location = new System.Drawing.Point(6, 183);
            this.lblRomDir.Name = "lblRomDir";
            this.lblRomDir.Size = new System.Drawing.Size(74, 13);
            this.lblRomDir.TabIndex = 9;
            this.lblRomDir.Text = "Rom Directory";
            // 
            // btnSelectDir
            // 
            this.btnSelectDir.Location = new System.Drawing.Point(306, 225);
            this.btnSelectDir.Name = "btnSelectDir";
            this.btnSelectDir.Size = new System.Drawing.Size(103, 23);
            this.btnSelectDir.TabIndex = 8;
            this.btnSelectDir.Text = "Select Directory";
            this.btnSelectDir.UseVisualStyleBackColor = true;
            this.btnSelectDir.Click += new System.EventHandler(this.btnSelectDir_Click);
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(9, 147);
            this.tbName.MaxLength = 100;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(400, 20);
            this.tbName.TabIndex = 7;
            // 
            // lblProjectDir
            // 
            this.lblProjectDir.AutoSize = true;
            this.lblProjectDir.Location = new System.Drawing.Point(6, 250);
            this.lblProjectDir.Name = "lblProjectDir";
            this.lblProjectDir.Size = new System.Drawing.Size(85, 13);
            this.lblProjectDir.TabIndex = 6;
            this.lblProjectDir.Text = "Project Directory";
            // 
            // btnSelProjectDir
            // 
            this.btnSelProjectDir.Location = new System.Drawing.Point(303, 292);
            this.btnSelProjectDir.Name = "btnSelProjectDir";
            this.btnSelProjectDir.Size = new System.Drawing.Size(103, 23);
            this.btnSelProjectDir.TabIndex = 5;
            this.btnSelProjectDir.Text = "Select Directory";
            this.btnSelProjectDir.UseVisualStyleBackColor = true;
            this.btnSelProjectDir.Click += new System.EventHandler(this.btnSelProjectFile_Click);
            // 
            // tbProjectDir
            // 
            this.tbProjectDir.Location = new System.Drawing.Point(6, 266);
            this.tbProjectDir.Name = "tbProjectDir";
            this.tbProjectDir.ReadOnly = true;
            this.tbProjectDir.Size = new System.Drawing.Size(400, 20);
            this.tbProjectDir.TabIndex = 4;
            // 
            // rbThirdStrike
            // 
            this.rbThirdStrike.AutoSize = true;
            this.rbThirdStrike.Location = new System.Drawing.Point(8, 94);
            this.rbThirdStrike.Name = "rbThirdStrike";
            this.rbThirdStrike.Size = new System.Drawing.Size(79, 17);
            this.rbThirdStrike.TabIndex = 3;
            this.rbThirdStrike.TabStop = true;
            this.rbThirdStrike.Text = "Third Strike";
            this.rbThirdStrike.UseVisualStyleBackColor = true;
            // 
            // rbSecondImpact
            // 
            this.rbSecondImpact.AutoSize = true;
            this.rbSecondImpact.Location = new System.Drawing.Point(8, 71);
            this.rbSecondImpact.Name = "rbSecondImpact";
            this.rbSecondImpact.Size = new System.Drawing.Size(97, 17);
            this.rbSecondImpact.TabIndex = 2;
            this.rbSecondImpact.TabStop = true;
            this.rbSecondImpact.Text = "Second Impact";
            this.rbSecondImpact.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select Game";
            // 
            // rbNewGeneration
            // 
            this.rbNewGeneration.AutoSize = true;
            this.rbNewGeneration.Location = new System.Drawing.Point(8, 48);
            this.rbNewGeneration.Name = "rbNewGeneration";
            this.rbNewGeneration.Size = new System.Drawing.Size(102, 17);
            this.rbNewGeneration.TabIndex = 0;
            this.rbNewGeneration.TabStop = true;
            this.rbNewGeneration.Text = "New Generation";
            this.rbNewGeneration.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(346, 353);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(265, 353);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FormNewProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(439, 390);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.Name = "FormNewProject";
            this.Text = "Create New Project";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblProjectName;
        private System.Windows.Forms.TextBox tbSourceDir;
        private System.Windows.Forms.Label lblRomDir;
        private System.Windows.Forms.Button btnSelectDir;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.RadioButton rbThirdStrike;
        private System.Windows.Forms.RadioButton rbSecondImpact;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbNewGeneration;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.RadioButton rbJojosBizarreAdventure;
        private System.Windows.Forms.RadioButton rbJojosVenture;
        private System.Windows.Forms.Label lblProjectDir;
        private System.Windows.Forms.Button btnSelProjectDir;
        private System.Windows.Forms.TextBox tbProjectDir;
    }
}
