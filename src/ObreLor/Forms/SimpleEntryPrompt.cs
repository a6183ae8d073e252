/*
 * Collects one value in a modal dialog: the constructor sets the captions and the starting text,
 * and btnOK_Click checks the entry before setting DialogResult, which closes the dialog. Cancel
 * closes through its preset DialogResult.Cancel and leaves Result as an empty string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObreLor.Forms
{
    /// <summary>
    /// Asks for one line of text. OK is refused while the entry is empty (unless allowEmpty) or
    /// equals one of the existing entries; Result then holds the trimmed entry.
    /// </summary>
    public class SimpleEntryPrompt : Form
    {
        string[] existingEntries;
        bool allowEmpty;

        string result = "";
        public string Result
        {
            get { return result; }
        }

        public SimpleEntryPrompt(string initialEntry, string[] srcExistingEntries, string caption, string prompt, string fieldLabel, bool srcAllowEmpty)
        {
            InitializeComponent();

            existingEntries = srcExistingEntries;
            allowEmpty = srcAllowEmpty;

            this.Text = caption;
            this.lblPrompt.Text = prompt;
            this.lblField.Text = fieldLabel;
            this.tbEntry.Text = initialEntry;
            // Enter runs btnOK_Click, so the checks still apply, and Esc acts as Cancel.
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Trimmed before both checks, so "  abc " is tested and stored as "abc", and an entry
            // of blanks alone counts as empty.
            string entry = tbEntry.Text.Trim();

            if (entry == "" && !allowEmpty)
            {
                ShowError("Please enter a value");
                return;
            }

            // The match is exact and case-sensitive, so "Abc" passes when "abc" exists; an initial
            // entry that is also in the list must be changed before OK is accepted.
            if (existingEntries != null && Array.IndexOf(existingEntries, entry) != -1)
            {
                ShowError("This entry already exists");
                return;
            }

            result = entry;
            // A refused entry returns before this point, which leaves DialogResult unset and keeps
            // the dialog open.
            DialogResult = DialogResult.OK;
        }

        void ShowError(string message)
        {
            MessageBox.Show(message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private System.ComponentModel.IContainer components = null;
        private Label lblPrompt;
        private Label lblField;
        private TextBox tbEntry;
        private Button btnOK;
        private Button btnCancel;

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
            this.lblPrompt = new Label();
            this.lblField = new Label();
            this.tbEntry = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.Location = new Point(12, 12);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new Size(35, 13);
            this.lblPrompt.TabIndex = 0;
            // 
            // lblField
            // 
            this.lblField.AutoSize = true;
            this.lblField.Location = new Point(12, 41);
            this.lblField.Name = "lblField";
            this.lblField.Size = new Size(35, 13);
            this.lblField.TabIndex = 1;
            // 
            // tbEntry
            // 
            this.tbEntry.Location = new Point(96, 38);
            this.tbEntry.Name = "tbEntry";
            this.tbEntry.Size = new Size(176, 20);
            this.tbEntry.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(116, 70);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(197, 70);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SimpleEntryPrompt
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 105);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbEntry);
            this.Controls.Add(this.lblField);
            this.Controls.Add(this.lblPrompt);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SimpleEntryPrompt";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
