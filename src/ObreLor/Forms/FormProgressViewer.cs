/*
 * Shows a fixed-size dialog with a subject line, a message line and a progress bar for a task of
 * known length. The caller constructs it with the step count, calls Update for each step, and
 * calls ForceClose when the work is done. Until then every attempt to close the form, including
 * the user's, is cancelled in the FormClosing handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObreLor.Forms
{
    public class FormProgressViewer : Form
    {
        private Label lblMessage;
        private ProgressBar progressBar;
        public string Message {
            set { lblMessage.Text = value; }
        }
        private int count;
        /// <summary>
        /// Set only by ForceClose; while false, FormClosing cancels every close request.
        /// </summary>
        private bool forcingClose = false;
        private Label lblSubject;
        private IContainer components;

        public FormProgressViewer(string title, string srcSubject, string srcMessage, int srcCount)
            : base()
        {
            InitializeComponent();

            Text = title;
            lblSubject.Text = srcSubject;
            this.Message = srcMessage;

            this.count = srcCount;
            // With no steps the bar is disabled and keeps its designer range, so Update accepts
            // only index 0 and shows no fraction of the work.
            if (count > 0)
            {
                progressBar.Minimum = 0;
                progressBar.Maximum = count;
            }
            else
                progressBar.Enabled = false;
        }

        public void Update(string newText, int index)
        {
            // Both ends are inclusive: with count 10, index 10 shows a full bar and index 11
            // throws.
            if ((index > count) || (index < 0))
                throw new ArgumentException("Index is invalid for Progress Viewer update");
            this.Message = newText;
            progressBar.Value = index;
        }

        public void ForceClose()
        {
            forcingClose = true;
            // Setting DialogResult closes a form shown with ShowDialog; the flag set first lets
            // that close pass FormClosing.
            this.DialogResult = DialogResult.OK;
        }

        private void FormProgressViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!forcingClose)
                e.Cancel = true;
        }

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
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblSubject = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(30, 99);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(202, 23);
            this.progressBar.TabIndex = 0;
            // 
            // lblSubject
            // 
            this.lblSubject.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSubject.Location = new System.Drawing.Point(15, 26);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(240, 25);
            this.lblSubject.TabIndex = 0;
            this.lblSubject.Text = "Text1";
            this.lblSubject.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(18, 51);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(237, 22);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "Text2";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormProgressViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(267, 149);
            this.Controls.Add(this.lblSubject);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormProgressViewer";
            this.Text = "Progress Viewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormProgressViewer_FormClosing);
            this.ResumeLayout(false);

        }
    }
}
