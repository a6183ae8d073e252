namespace ObreLor.Forms
{
    partial class FormResultSet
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
            this.components = new System.ComponentModel.Container();
            this.cbShowErrors = new System.Windows.Forms.CheckBox();
            this.cbShowSuccess = new System.Windows.Forms.CheckBox();
            this.cbShowWarnings = new System.Windows.Forms.CheckBox();
            this.panelOptions = new System.Windows.Forms.FlowLayoutPanel();
            this.panelMain = new System.Windows.Forms.Panel();
            this.lblResultMessage = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnToggleShow = new System.Windows.Forms.Button();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.resultSetList = new ObreLor.Controls.ResultSetList();
            this.chkShowInfo = new System.Windows.Forms.CheckBox();
            this.panelOptions.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbShowErrors
            // 
            this.cbShowErrors.AutoSize = true;
            this.cbShowErrors.Checked = true;
            this.cbShowErrors.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowErrors.Location = new System.Drawing.Point(13, 3);
            this.cbShowErrors.Name = "cbShowErrors";
            this.cbShowErrors.Size = new System.Drawing.Size(53, 17);
            this.cbShowErrors.TabIndex = 5;
            this.cbShowErrors.Text = "Errors";
            this.cbShowErrors.UseVisualStyleBackColor = true;
            this.cbShowErrors.CheckedChanged += new System.EventHandler(this.cbShowErrors_CheckedChanged);
            // 
            // cbShowSuccess
            // 
            this.cbShowSuccess.AutoSize = true;
            this.cbShowSuccess.Checked = true;
            this.cbShowSuccess.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowSuccess.Location = new System.Drawing.Point(149, 3);
            this.cbShowSuccess.Name = "cbShowSuccess";
            this.cbShowSuccess.Size = new System.Drawing.Size(67, 17);
            this.cbShowSuccess.TabIndex = 6;
            this.cbShowSuccess.Text = "Success";
            this.cbShowSuccess.UseVisualStyleBackColor = true;
            this.cbShowSuccess.CheckedChanged += new System.EventHandler(this.cbShowSuccess_CheckedChanged);
            // 
            // cbShowWarnings
            // 
            this.cbShowWarnings.AutoSize = true;
            this.cbShowWarnings.Checked = true;
            this.cbShowWarnings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowWarnings.Location = new System.Drawing.Point(72, 3);
            this.cbShowWarnings.Name = "cbShowWarnings";
            this.cbShowWarnings.Size = new System.Drawing.Size(71, 17);
            this.cbShowWarnings.TabIndex = 7;
            this.cbShowWarnings.Text = "Warnings";
            this.cbShowWarnings.UseVisualStyleBackColor = true;
            this.cbShowWarnings.CheckedChanged += new System.EventHandler(this.cbShowWarnings_CheckedChanged);
            // 
            // panelOptions
            // 
            this.panelOptions.Controls.Add(this.cbShowErrors);
            this.panelOptions.Controls.Add(this.cbShowWarnings);
            this.panelOptions.Controls.Add(this.cbShowSuccess);
            this.panelOptions.Controls.Add(this.chkShowInfo);
            this.panelOptions.Location = new System.Drawing.Point(0, 140);
            this.panelOptions.Margin = new System.Windows.Forms.Padding(0);
            this.panelOptions.Name = "panelOptions";
            this.panelOptions.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelOptions.Size = new System.Drawing.Size(305, 23);
            this.panelOptions.TabIndex = 8;
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.lblResultMessage);
            this.panelMain.Controls.Add(this.btnOK);
            this.panelMain.Controls.Add(this.btnToggleShow);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Margin = new System.Windows.Forms.Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(394, 140);
            this.panelMain.TabIndex = 9;
            // 
            // lblResultMessage
            // 
            this.lblResultMessage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblResultMessage.AutoSize = true;
            this.lblResultMessage.Location = new System.Drawing.Point(96, 55);
            this.lblResultMessage.Name = "lblResultMessage";
            this.lblResultMessage.Size = new System.Drawing.Size(178, 13);
            this.lblResultMessage.TabIndex = 10;
            this.lblResultMessage.Text = "The process completed successfully";
            this.lblResultMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(220, 99);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnToggleShow
            // 
            this.btnToggleShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnToggleShow.Location = new System.Drawing.Point(301, 99);
            this.btnToggleShow.Name = "btnToggleShow";
            this.btnToggleShow.Size = new System.Drawing.Size(75, 23);
            this.btnToggleShow.TabIndex = 9;
            this.btnToggleShow.Text = "Show More";
            this.btnToggleShow.UseVisualStyleBackColor = true;
            this.btnToggleShow.Click += new System.EventHandler(this.btnToggleShow_Click);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.panelMain, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.resultSetList, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.panelOptions, 0, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(394, 371);
            this.tableLayoutPanel.TabIndex = 10;
            this.tableLayoutPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel1_Paint);
            // 
            // resultSetList
            // 
            this.resultSetList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultSetList.Location = new System.Drawing.Point(0, 163);
            this.resultSetList.Margin = new System.Windows.Forms.Padding(0);
            this.resultSetList.Name = "resultSetList";
            this.resultSetList.Size = new System.Drawing.Size(394, 208);
            this.resultSetList.TabIndex = 4;
            this.resultSetList.UseCompatibleStateImageBehavior = false;
            this.resultSetList.View = System.Windows.Forms.View.Details;
            // 
            // chkShowInfo
            // 
            this.chkShowInfo.AutoSize = true;
            this.chkShowInfo.Checked = true;
            this.chkShowInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowInfo.Location = new System.Drawing.Point(222, 3);
            this.chkShowInfo.Name = "chkShowInfo";
            this.chkShowInfo.Size = new System.Drawing.Size(44, 17);
            this.chkShowInfo.TabIndex = 8;
            this.chkShowInfo.Text = "Info";
            this.chkShowInfo.UseVisualStyleBackColor = true;
            this.chkShowInfo.CheckedChanged += new System.EventHandler(this.chkShowInfo_CheckedChanged);
            // 
            // FormResultSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 371);
            this.Controls.Add(this.tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 400);
            this.Name = "FormResultSet";
            this.Text = "Process Result";
            this.Shown += new System.EventHandler(this.FormResultSet_Shown);
            this.panelOptions.ResumeLayout(false);
            this.panelOptions.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controls.ResultSetList resultSetList;
        private System.Windows.Forms.CheckBox cbShowErrors;
        private System.Windows.Forms.CheckBox cbShowSuccess;
        private System.Windows.Forms.CheckBox cbShowWarnings;
        private System.Windows.Forms.FlowLayoutPanel panelOptions;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Label lblResultMessage;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnToggleShow;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.CheckBox chkShowInfo;
    }
}
