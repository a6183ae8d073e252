namespace ObreLor.Forms
{
	partial class FormSelectReference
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
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.cbParentName = new System.Windows.Forms.ComboBox();
			this.lblParentName = new System.Windows.Forms.Label();
			this.lblChildName = new System.Windows.Forms.Label();
			this.cbChildName = new System.Windows.Forms.ComboBox();
			this.btnSelect = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.rbBasic = new System.Windows.Forms.RadioButton();
			this.rbExtended = new System.Windows.Forms.RadioButton();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cbParentName
			// 
			this.cbParentName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbParentName.FormattingEnabled = true;
			this.cbParentName.Location = new System.Drawing.Point(12, 68);
			this.cbParentName.Name = "cbParentName";
			this.cbParentName.Size = new System.Drawing.Size(253, 21);
			this.cbParentName.TabIndex = 0;
			this.cbParentName.SelectionChangeCommitted += new System.EventHandler(this.OnChangeParentName);
			// 
			// lblParentName
			// 
			this.lblParentName.AutoSize = true;
			this.lblParentName.Location = new System.Drawing.Point(9, 52);
			this.lblParentName.Name = "lblParentName";
			this.lblParentName.Size = new System.Drawing.Size(69, 13);
			this.lblParentName.TabIndex = 1;
			this.lblParentName.Text = "Parent Name";
			// 
			// lblChildName
			// 
			this.lblChildName.AutoSize = true;
			this.lblChildName.Location = new System.Drawing.Point(9, 96);
			this.lblChildName.Name = "lblChildName";
			this.lblChildName.Size = new System.Drawing.Size(61, 13);
			this.lblChildName.TabIndex = 3;
			this.lblChildName.Text = "Child Name";
			// 
			// cbChildName
			// 
			this.cbChildName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbChildName.FormattingEnabled = true;
			this.cbChildName.Location = new System.Drawing.Point(12, 112);
			this.cbChildName.Name = "cbChildName";
			this.cbChildName.Size = new System.Drawing.Size(253, 21);
			this.cbChildName.TabIndex = 2;
			this.cbChildName.SelectionChangeCommitted += new System.EventHandler(this.OnChangeChildCommitted);
			// 
			// btnSelect
			// 
			this.btnSelect.Location = new System.Drawing.Point(109, 155);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(75, 23);
			this.btnSelect.TabIndex = 4;
			this.btnSelect.Text = "Select";
			this.btnSelect.UseVisualStyleBackColor = true;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(190, 155);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// rbBasic
			// 
			this.rbBasic.AutoSize = true;
			this.rbBasic.Enabled = false;
			this.rbBasic.Location = new System.Drawing.Point(3, 3);
			this.rbBasic.Name = "rbBasic";
			this.rbBasic.Size = new System.Drawing.Size(51, 17);
			this.rbBasic.TabIndex = 6;
			this.rbBasic.TabStop = true;
			this.rbBasic.Text = "Basic";
			this.rbBasic.UseVisualStyleBackColor = true;
			// 
			// rbExtended
			// 
			this.rbExtended.AutoSize = true;
			this.rbExtended.Enabled = false;
			this.rbExtended.Location = new System.Drawing.Point(103, 3);
			this.rbExtended.Name = "rbExtended";
			this.rbExtended.Size = new System.Drawing.Size(70, 17);
			this.rbExtended.TabIndex = 7;
			this.rbExtended.TabStop = true;
			this.rbExtended.Text = "Extended";
			this.rbExtended.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Controls.Add(this.rbBasic, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.rbExtended, 1, 0);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(200, 23);
			this.tableLayoutPanel1.TabIndex = 8;
			// 
			// FormSelectReference
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(277, 203);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.lblChildName);
			this.Controls.Add(this.cbChildName);
			this.Controls.Add(this.lblParentName);
			this.Controls.Add(this.cbParentName);
			this.Name = "FormSelectReference";
			this.Text = "Select Reference";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ComboBox cbParentName;
		private System.Windows.Forms.Label lblParentName;
		private System.Windows.Forms.Label lblChildName;
		private System.Windows.Forms.ComboBox cbChildName;
		private System.Windows.Forms.Button btnSelect;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.RadioButton rbBasic;
		private System.Windows.Forms.RadioButton rbExtended;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
	}
}
