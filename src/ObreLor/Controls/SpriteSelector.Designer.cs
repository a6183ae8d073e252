namespace ObreLor.Controls
{
    partial class SpriteSelector
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SpriteSelector
            // 
            this.SizeChanged += new System.EventHandler(this.SpriteSelector_SizeChanged);
            this.Click += new System.EventHandler(this.SpriteSelector_Click);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SpriteSelector_Paint);
            this.DoubleClick += new System.EventHandler(this.SpriteSelector_DoubleClick);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SpriteSelector_MouseUp);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
