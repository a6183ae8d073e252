/*
 * Shows a node's sprite address as eight hex digits and its all-collision index as four.
 * SetSpriteAddress writes a new address back into the node and then redisplays it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObreLor.GameRom;
using ObreLor.UnitData;

namespace ObreLor.Forms.NodeTabs.Jojo
{
    /// <summary>
    /// Layout of a Motion32 node: its sprite address (set from the sprite selector) and its
    /// all-collision index.
    /// </summary>
    public class ActionLayout : NodeLayout
    {
        private Label lblSprite;
        private Label lblSpriteAddress;
        private Label lblCollision;
        private Label lblCollisionIndex;

        public ActionLayout()
        {
            InitializeComponent();
        }

        public override void LoadNode(DataNode srcNode)
        {
            base.LoadNode(srcNode);
            // The node must implement both IUsesSpriteJJ and IUsesAllCollision; otherwise these
            // casts throw.
            lblSpriteAddress.Text = ((IUsesSpriteJJ)srcNode).SpriteAddress.ToString("X8");
            lblCollisionIndex.Text = ((IUsesAllCollision)srcNode).AllCollisionIndex.ToString("X4");
        }

        /// <summary>
        /// Writes the sprite address into the node. UInt32.MaxValue (a selector slot without a
        /// sprite) is not written.
        /// </summary>
        public void SetSpriteAddress(uint address)
        {
            if (node == null || address == UInt32.MaxValue) { return; }

            ((IUsesSpriteJJ)node).SpriteAddress = address;
            // Reloading the node refreshes both labels after the write.
            LoadNode(node);
        }

        private void InitializeComponent()
        {
            this.lblSprite = new Label();
            this.lblSpriteAddress = new Label();
            this.lblCollision = new Label();
            this.lblCollisionIndex = new Label();
            this.SuspendLayout();
            // 
            // lblSprite
            // 
            this.lblSprite.AutoSize = true;
            this.lblSprite.Location = new Point(6, 10);
            this.lblSprite.Name = "lblSprite";
            this.lblSprite.Text = "Sprite Address";
            // 
            // lblSpriteAddress
            // 
            this.lblSpriteAddress.AutoSize = true;
            this.lblSpriteAddress.Location = new Point(120, 10);
            this.lblSpriteAddress.Name = "lblSpriteAddress";
            this.lblSpriteAddress.Text = "";
            // 
            // lblCollision
            // 
            this.lblCollision.AutoSize = true;
            this.lblCollision.Location = new Point(6, 34);
            this.lblCollision.Name = "lblCollision";
            this.lblCollision.Text = "All Collision Index";
            // 
            // lblCollisionIndex
            // 
            this.lblCollisionIndex.AutoSize = true;
            this.lblCollisionIndex.Location = new Point(120, 34);
            this.lblCollisionIndex.Name = "lblCollisionIndex";
            this.lblCollisionIndex.Text = "";
            // 
            // ActionLayout
            // 
            this.Controls.Add(this.lblSprite);
            this.Controls.Add(this.lblSpriteAddress);
            this.Controls.Add(this.lblCollision);
            this.Controls.Add(this.lblCollisionIndex);
            this.Name = "ActionLayout";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
