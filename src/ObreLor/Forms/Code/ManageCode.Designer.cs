namespace ObreLor.Forms.Code
{
    partial class ManageCode
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbModList = new System.Windows.Forms.ComboBox();
            this.lblModName = new System.Windows.Forms.Label();
            this.lblCode = new System.Windows.Forms.Label();
            this.btnAddCode = new System.Windows.Forms.Button();
            this.btnDumpFile = new System.Windows.Forms.Button();
            this.cbVariable = new System.Windows.Forms.ComboBox();
            this.lblVariable = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.tbSource = new System.Windows.Forms.TextBox();
            this.lblSource = new System.Windows.Forms.Label();
            this.btnUpdateRef = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.btnCreateMod = new System.Windows.Forms.Button();
            this.lbCodeList = new System.Windows.Forms.ListBox();
            this.lblInjectLocation = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbModList
            // 
            this.cbModList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModList.FormattingEnabled = true;
            this.cbModList.Location = new System.Drawing.Point(12, 44);
            this.cbModList.Name = "cbModList";
            this.cbModList.Size = new System.Drawing.Size(196, 21);
            this.cbModList.TabIndex = 2;
            this.cbModList.SelectionChangeCommitted += new System.EventHandler(this.OnSelectModChangeCommitted);
            // 
            // lblModName
            // 
            this.lblModName.AutoSize = true;
            this.lblModName.Location = new System.Drawing.Point(9, 28);
            this.lblModName.Name = "lblModName";
            this.lblModName.Size = new System.Drawing.Size(59, 13);
            this.lblModName.TabIndex = 3;
            this.lblModName.Text = "Mod Name";
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.Location = new System.Drawing.Point(12, 94);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(32, 13);
            this.lblCode.TabIndex = 4;
            this.lblCode.Text = "Code";
            // 
            // btnAddCode
            // 
            this.btnAddCode.Location = new System.Drawing.Point(15, 274);
            this.btnAddCode.Name = "btnAddCode";
            this.btnAddCode.Size = new System.Drawing.Size(92, 23);
            this.btnAddCode.TabIndex = 5;
            this.btnAddCode.Text = "Add Code";
            this.btnAddCode.UseVisualStyleBackColor = true;
            this.btnAddCode.Click += new System.EventHandler(this.btnAddCode_Click);
            // 
            // btnDumpFile
            // 
            this.btnDumpFile.Location = new System.Drawing.Point(116, 273);
            this.btnDumpFile.Name = "btnDumpFile";
            this.btnDumpFile.Size = new System.Drawing.Size(92, 23);
            this.btnDumpFile.TabIndex = 6;
            this.btnDumpFile.Text = "Dump File";
            this.btnDumpFile.UseVisualStyleBackColor = true;
            // 
            // cbVariable
            // 
            this.cbVariable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVariable.FormattingEnabled = true;
            this.cbVariable.Location = new System.Drawing.Point(225, 153);
            this.cbVariable.Name = "cbVariable";
            this.cbVariable.Size = new System.Drawing.Size(196, 21);
            this.cbVariable.TabIndex = 7;
            this.cbVariable.SelectionChangeCommitted += new System.EventHandler(this.OnSelectVariableChangeCommitted);
            // 
            // lblVariable
            // 
            this.lblVariable.AutoSize = true;
            this.lblVariable.Location = new System.Drawing.Point(222, 137);
            this.lblVariable.Name = "lblVariable";
            this.lblVariable.Size = new System.Drawing.Size(45, 13);
            this.lblVariable.TabIndex = 8;
            this.lblVariable.Text = "Variable";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(222, 94);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 9;
            this.lblName.Text = "Name";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(225, 110);
            this.tbName.Name = "tbName";
            this.tbName.ReadOnly = true;
            this.tbName.Size = new System.Drawing.Size(196, 20);
            this.tbName.TabIndex = 10;
            // 
            // tbSource
            // 
            this.tbSource.Location = new System.Drawing.Point(225, 201);
            this.tbSource.Name = "tbSource";
            this.tbSource.ReadOnly = true;
            this.tbSource.Size = new System.Drawing.Size(196, 20);
            this.tbSource.TabIndex = 12;
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new System.Drawing.Point(222, 185);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(41, 13);
            this.lblSource.TabIndex = 11;
            this.lblSource.Text = "Source";
            // 
            // btnUpdateRef
            // 
            this.btnUpdateRef.Location = new System.Drawing.Point(301, 228);
            this.btnUpdateRef.Name = "btnUpdateRef";
            this.btnUpdateRef.Size = new System.Drawing.Size(120, 23);
            this.btnUpdateRef.TabIndex = 13;
            this.btnUpdateRef.Text = "Update Reference";
            this.btnUpdateRef.UseVisualStyleBackColor = true;
            this.btnUpdateRef.Click += new System.EventHandler(this.btnUpdateRef_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(443, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // btnCreateMod
            // 
            this.btnCreateMod.Location = new System.Drawing.Point(133, 71);
            this.btnCreateMod.Name = "btnCreateMod";
            this.btnCreateMod.Size = new System.Drawing.Size(75, 23);
            this.btnCreateMod.TabIndex = 14;
            this.btnCreateMod.Text = "Create Mod";
            this.btnCreateMod.UseVisualStyleBackColor = true;
            this.btnCreateMod.Click += new System.EventHandler(this.btnCreateMod_Click);
            // 
            // lbCodeList
            // 
            this.lbCodeList.FormattingEnabled = true;
            this.lbCodeList.Location = new System.Drawing.Point(12, 110);
            this.lbCodeList.Name = "lbCodeList";
            this.lbCodeList.Size = new System.Drawing.Size(196, 147);
            this.lbCodeList.TabIndex = 15;
            this.lbCodeList.SelectedIndexChanged += new System.EventHandler(this.OnSelectCodeChange);
            // 
            // lblInjectLocation
            // 
            this.lblInjectLocation.AutoSize = true;
            this.lblInjectLocation.Location = new System.Drawing.Point(222, 52);
            this.lblInjectLocation.Name = "lblInjectLocation";
            this.lblInjectLocation.Size = new System.Drawing.Size(101, 13);
            this.lblInjectLocation.TabIndex = 16;
            this.lblInjectLocation.Text = "Inject Location: ???";
            // 
            // FormManageCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 335);
            this.Controls.Add(this.lblInjectLocation);
            this.Controls.Add(this.lbCodeList);
            this.Controls.Add(this.btnCreateMod);
            this.Controls.Add(this.btnUpdateRef);
            this.Controls.Add(this.tbSource);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblVariable);
            this.Controls.Add(this.cbVariable);
            this.Controls.Add(this.btnDumpFile);
            this.Controls.Add(this.btnAddCode);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.lblModName);
            this.Controls.Add(this.cbModList);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormManageCode";
            this.Text = "Manage Code";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cbModList;
        private System.Windows.Forms.Label    lblModName;
        private System.Windows.Forms.Label    lblCode;
        private System.Windows.Forms.Button   btnAddCode;
        private System.Windows.Forms.Button   btnDumpFile;
        private System.Windows.Forms.ComboBox cbVariable;
        private System.Windows.Forms.Label    lblVariable;
        private System.Windows.Forms.Label    lblName;
        private System.Windows.Forms.TextBox  tbName;
        private System.Windows.Forms.TextBox  tbSource;
        private System.Windows.Forms.Label    lblSource;
        private System.Windows.Forms.Button   btnUpdateRef;
        private System.Windows.Forms.MenuStrip    menuStrip1;
        private System.Windows.Forms.Button       btnCreateMod;
        private System.Windows.Forms.ListBox      lbCodeList;
        private System.Windows.Forms.Label        lblInjectLocation;
    }
}
