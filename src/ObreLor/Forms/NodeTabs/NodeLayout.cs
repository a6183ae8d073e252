/*
 * Base panel for node views: a subclass's LoadNode calls the base first, which stores the node and
 * rebuilds the field list, and then fills its own controls. RefreshFields takes the field names
 * and byte sizes from NodeSpec for the node's type and reads each value from the node.
 */
using System.Drawing;
using System.Windows.Forms;
using ObreLor.Controls;
using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.Forms
{
    /// <summary>
    /// Base of the panels that show one action node. The base shows the node's fields (from its
    /// NodeSpec layout) as name / hex value rows.
    /// </summary>
    public class NodeLayout : UserControl
    {
        protected DataNode node;
        protected ListView lvFields;

        public GameSpec Spec { get; set; }

        public ActionDataElement ActiveData { get; set; }

        public NodeLayout()
        {
            InitializeComponent();
        }

        public virtual void LoadNode(DataNode srcNode)
        {
            node = srcNode;
            RefreshFields();
        }

        protected void RefreshFields()
        {
            lvFields.BeginUpdate();
            // The list is emptied on every load, so repeated LoadNode calls never stack rows, and
            // a null node leaves it empty.
            lvFields.Items.Clear();
            if (node != null)
            {
                foreach (string field in NodeSpec.GetFieldNames(node.GetNodeType()))
                {
                    // Two hex digits per byte, so a 2-byte field holding 0x3F shows as 003F and a
                    // 4-byte one as 0000003F.
                    int digits = NodeSpec.GetValueSize(node.GetNodeType(), field) * 2;
                    lvFields.Items.Add(new ListViewItem(new string[] { field, node.GetValue(field).ToString("X" + digits) }));
                }
            }
            // Pairs with BeginUpdate, so the list redraws once after all rows are added.
            lvFields.EndUpdate();
        }

        private void InitializeComponent()
        {
            this.lvFields = new ListView();
            this.SuspendLayout();
            // 
            // lvFields
            // 
            this.lvFields.Columns.Add("Field", 100);
            this.lvFields.Columns.Add("Value", 100);
            this.lvFields.Dock = DockStyle.Bottom;
            this.lvFields.FullRowSelect = true;
            this.lvFields.GridLines = true;
            this.lvFields.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvFields.Location = new Point(0, 80);
            this.lvFields.Name = "lvFields";
            this.lvFields.Size = new Size(250, 200);
            this.lvFields.TabIndex = 10;
            this.lvFields.View = View.Details;
            // 
            // NodeLayout
            // 
            this.Controls.Add(this.lvFields);
            this.Name = "NodeLayout";
            this.Size = new Size(250, 280);
            this.ResumeLayout(false);
        }
    }
}
