/*
 * Adds a sprite-address line next to the base field list: LoadNode lets the base fill the field
 * rows first, then shows the node's SpriteAddress as eight hex digits, so 0x1234 reads 00001234.
 */
using System.Drawing;
using System.Windows.Forms;
using ObreLor.GameRom;
using ObreLor.UnitData;

namespace ObreLor.Forms.NodeTabs.Jojo
{
    /// <summary>
    /// Layout of a Motion12 node (code 0x02), which names its sprite by address.
    /// </summary>
    public class Layout_x02 : NodeLayout
    {
        private Label lblSprite;
        private Label lblSpriteAddress;

        public Layout_x02()
        {
            InitializeComponent();
        }

        public override void LoadNode(DataNode srcNode)
        {
            base.LoadNode(srcNode);
            // The node must implement IUsesSpriteJJ, because the cast throws for any other node.
            lblSpriteAddress.Text = ((IUsesSpriteJJ)srcNode).SpriteAddress.ToString("X8");
        }

        private void InitializeComponent()
        {
            this.lblSprite = new Label();
            this.lblSpriteAddress = new Label();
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
            // Layout_x02
            // 
            this.Controls.Add(this.lblSprite);
            this.Controls.Add(this.lblSpriteAddress);
            this.Name = "Layout_x02";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
