using System;
using System.Windows.Forms;

namespace ObreLor.Forms.Processing
{
    /// <summary>
    /// Modal dialog shown while Core loads a game or project on its worker thread; only
    /// ForceClose lets it shut.
    /// </summary>
    public partial class Loading : Form
    {
        private bool forcingClose = false;

        public Loading()
        {
            InitializeComponent();
        }

        public void SetTitle(string title)
        {
            this.Text = title;
        }

        public void SetText(string text)
        {
            lblText.Text = text;
        }

        /// <summary>
        /// Called on every update, so it only starts the bar once.
        /// </summary>
        public void Begin()
        {
            if (progressBar.Style != ProgressBarStyle.Marquee)
            {
                progressBar.Style = ProgressBarStyle.Marquee;
            }
        }

        /// <summary>
        /// Called from the loading worker thread, so the close runs on the form's own thread.
        /// </summary>
        public void ForceClose()
        {
            this.BeginInvoke(new Action(() =>
            {
                forcingClose = true;
                this.DialogResult = DialogResult.OK;
            }));
        }

        private void Loading_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close not started by ForceClose is cancelled, including the title-bar close
            // button.
            if (!forcingClose)
                e.Cancel = true;
        }
    }
}
