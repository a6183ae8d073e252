namespace ObreLor.Forms.Misc
{
	partial class FormDebugging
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnExecute = new System.Windows.Forms.Button();
			this.cbDebugOption = new System.Windows.Forms.ComboBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnExecute);
			this.groupBox1.Controls.Add(this.cbDebugOption);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(244, 86);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Debug Option";
			// 
			// btnExecute
			// 
			this.btnExecute.Location = new System.Drawing.Point(155, 46);
			this.btnExecute.Name = "btnExecute";
			this.btnExecute.Size = new System.Drawing.Size(75, 23);
			this.btnExecute.TabIndex = 1;
			this.btnExecute.Text = "Execute";
			this.btnExecute.UseVisualStyleBackColor = true;
			this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
			// 
			// cbDebugOption
			// 
			this.cbDebugOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDebugOption.FormattingEnabled = true;
			this.cbDebugOption.Location = new System.Drawing.Point(6, 19);
			this.cbDebugOption.Name = "cbDebugOption";
			this.cbDebugOption.Size = new System.Drawing.Size(224, 21);
			this.cbDebugOption.TabIndex = 0;
			// 
			// FormDebugging
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(266, 106);
			this.Controls.Add(this.groupBox1);
			this.Name = "FormDebugging";
			this.Text = "Debugging";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnExecute;
		private System.Windows.Forms.ComboBox cbDebugOption;
	}
}
