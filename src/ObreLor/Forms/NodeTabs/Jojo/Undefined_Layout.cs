/*
 * Serves node types that have no panel of their own: the base lists the fields, and LoadNode adds
 * one line that puts the node's RawType beside the NodeType that GetNodeType reports.
 */
using System.Drawing;
using System.Windows.Forms;
using ObreLor.GameRom;
using ObreLor.UnitData;

namespace ObreLor.Forms.NodeTabs.Jojo
{
    /// <summary>
    /// Layout of the node types without a layout of their own: the raw type and the fields.
    /// </summary>
    public class Undefined_Layout : NodeLayout
    {
        private Label lblType;

        public Undefined_Layout()
        {
            InitializeComponent();
        }

        public override void LoadNode(DataNode srcNode)
        {
            base.LoadNode(srcNode);
            // Requires an ActionNode, because the cast throws otherwise; RawType is printed with
            // plain ToString, not with the hex format the base field rows use.
            lblType.Text = "Code: " + ((ActionNode)srcNode).RawType.ToString() + " (" + srcNode.GetNodeType().ToString() + ")";
        }

        private void InitializeComponent()
        {
            this.lblType = new Label();
            this.SuspendLayout();
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new Point(6, 10);
            this.lblType.Name = "lblType";
            this.lblType.Text = "Code:";
            // 
            // Undefined_Layout
            // 
            this.Controls.Add(this.lblType);
            this.Name = "Undefined_Layout";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
