namespace ObreLor.Controls
{
    partial class CustomTrackbar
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
            this.SuspendLayout();
            // 
            // CustomTrackbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CustomTrackbar";
            this.SizeChanged += new System.EventHandler(this.CustomTrackbar_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CustomTrackbar_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CustomTrackbar_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CustomTrackbar_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CustomTrackbar_MouseUp);
            this.ResumeLayout(false);
        }
    }
}
