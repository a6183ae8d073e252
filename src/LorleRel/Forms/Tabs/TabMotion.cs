/*
 * Shows the fields of one motion node and lets the sprite index be edited. LoadNode fills the
 * controls under the loading flag so nothing is reported. After that, a user change to the sprite
 * index is written into the motion, marks the VerifyHandler pending and raises
 * OnGraphicValueChanged with the new index and this tab. The flip boxes are disabled and the
 * labels are only read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObreLor.Controls;
using ObreLor.Forms;
using ObreLor.GameData;
using ObreLor.UnitData;
using LorleRel.Forms.Support.DataControl;

namespace LorleRel.Forms
{
    /// <summary>
    /// Details tab of an SF motion node: sprite index and flips, with the attack and all-collision
    /// indexes it carries when it is longer than 8 bytes. A new sprite index goes into the node at
    /// once so the viewer can show it; UpdateNode writes the panel into the node again when the
    /// edits are applied.
    /// </summary>
    public class TabMotion : UserControl
    {
        private MotionSF motion;
        private VerifyHandler verification = new VerifyHandler();
        /// <summary>
        /// True while LoadNode sets the controls, so OnSpriteIndexChanged ignores those changes.
        /// </summary>
        private bool loading;

        private Label lblSpriteIndex;
        private NumericUpDown nudSpriteIndex;
        private CheckBox chkFlipX;
        private CheckBox chkFlipY;
        private Label lblLength;
        private Label lblAttack;
        private Label lblCollision;

        public event DataControlObserver OnGraphicValueChanged;

        public ActionDataElement ActiveData { get; set; }

        public GameSpec Spec { get; set; }

        public VerifyHandler Verification { get { return verification; } }

        public TabMotion()
        {
            InitializeComponent();
        }

        public void LoadNode(MotionSF srcMotion)
        {
            motion = srcMotion;

            loading = true;
            verification.SuspendPendingUpdate = true;

            nudSpriteIndex.Value = motion.SpriteIndex;
            chkFlipX.Checked = motion.FlipX;
            chkFlipY.Checked = motion.FlipY;
            // The length prints as at least two hex digits.
            lblLength.Text = String.Format("Length: {0:X2} bytes", motion.LengthOfDataInBytes);

            // Nodes of 8 bytes or less show dashes for both indexes instead of reading them.
            if (motion.LengthOfDataInBytes > 8)
            {
                lblAttack.Text = String.Format("Attack Index: {0:X}", motion.AttackIndex);
                lblCollision.Text = String.Format("All Collision Index: {0:X}", motion.AllCollisionIndex);
            }
            else
            {
                lblAttack.Text = "Attack Index: -";
                lblCollision.Text = "All Collision Index: -";
            }

            verification.SuspendPendingUpdate = false;
            loading = false;
        }

        public void UpdateNode()
        {
            if (motion == null) { return; }

            // Only the sprite index is written back; the flips and indexes shown are not edited
            // here.
            motion.SpriteIndex = (int)nudSpriteIndex.Value;
        }

        private void OnSpriteIndexChanged(object sender, EventArgs e)
        {
            // Before the first LoadNode there is no motion to change, so edits do nothing.
            if (loading || motion == null) { return; }

            motion.SpriteIndex = (int)nudSpriteIndex.Value;
            verification.Pending = true;

            if (OnGraphicValueChanged != null)
            {
                // The event carries the new index and this tab as its source.
                OnGraphicValueChanged(new DataControlEventParams((int)nudSpriteIndex.Value, this));
            }
        }

        #region Designer Code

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
            this.lblSpriteIndex = new Label();
            this.nudSpriteIndex = new NumericUpDown();
            this.chkFlipX = new CheckBox();
            this.chkFlipY = new CheckBox();
            this.lblLength = new Label();
            this.lblAttack = new Label();
            this.lblCollision = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpriteIndex)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSpriteIndex
            // 
            this.lblSpriteIndex.AutoSize = true;
            this.lblSpriteIndex.Location = new Point(6, 8);
            this.lblSpriteIndex.Name = "lblSpriteIndex";
            this.lblSpriteIndex.Text = "Sprite Index";
            // 
            // nudSpriteIndex
            // 
            this.nudSpriteIndex.Hexadecimal = true;
            this.nudSpriteIndex.Location = new Point(120, 6);
            this.nudSpriteIndex.Maximum = new decimal(new int[] { 0xFFFF, 0, 0, 0 });
            this.nudSpriteIndex.Name = "nudSpriteIndex";
            this.nudSpriteIndex.Size = new Size(80, 20);
            this.nudSpriteIndex.TabIndex = 0;
            this.nudSpriteIndex.ValueChanged += new EventHandler(this.OnSpriteIndexChanged);
            // 
            // chkFlipX
            // 
            this.chkFlipX.AutoSize = true;
            this.chkFlipX.Enabled = false;
            this.chkFlipX.Location = new Point(9, 34);
            this.chkFlipX.Name = "chkFlipX";
            this.chkFlipX.Text = "Flip X";
            // 
            // chkFlipY
            // 
            this.chkFlipY.AutoSize = true;
            this.chkFlipY.Enabled = false;
            this.chkFlipY.Location = new Point(120, 34);
            this.chkFlipY.Name = "chkFlipY";
            this.chkFlipY.Text = "Flip Y";
            // 
            // lblLength
            // 
            this.lblLength.AutoSize = true;
            this.lblLength.Location = new Point(6, 62);
            this.lblLength.Name = "lblLength";
            this.lblLength.Text = "Length:";
            // 
            // lblAttack
            // 
            this.lblAttack.AutoSize = true;
            this.lblAttack.Location = new Point(6, 86);
            this.lblAttack.Name = "lblAttack";
            this.lblAttack.Text = "Attack Index:";
            // 
            // lblCollision
            // 
            this.lblCollision.AutoSize = true;
            this.lblCollision.Location = new Point(6, 110);
            this.lblCollision.Name = "lblCollision";
            this.lblCollision.Text = "All Collision Index:";
            // 
            // TabMotion
            // 
            this.Controls.Add(this.lblSpriteIndex);
            this.Controls.Add(this.nudSpriteIndex);
            this.Controls.Add(this.chkFlipX);
            this.Controls.Add(this.chkFlipY);
            this.Controls.Add(this.lblLength);
            this.Controls.Add(this.lblAttack);
            this.Controls.Add(this.lblCollision);
            this.Name = "TabMotion";
            this.Size = new Size(517, 441);
            ((System.ComponentModel.ISupportInitialize)(this.nudSpriteIndex)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
