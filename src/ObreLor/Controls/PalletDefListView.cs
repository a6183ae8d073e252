/*
 * A details-view list control with one row per palette definition. Each row shows a group and a
 * slot number, then address, destination and length as eight-digit uppercase hex. AddDef appends
 * rows and UpdateDef rewrites them in place. Both depend on the five-column order set up in the
 * constructor.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ObreLor.Controls
{
    public class PaletteDefListView : ListView
    {

        public PaletteDefListView()
        {
            InitializeComponent();
            // Double buffering stops the control from flickering as rows are added or rewritten.
            this.DoubleBuffered = true;
            this.View = System.Windows.Forms.View.Details;
            this.FullRowSelect = true;
            this.HideSelection = false;
            this.MultiSelect = false;
            this.Columns.Add("Group", 45);
            this.Columns.Add("Slot", 40);
            this.Columns.Add("Address", 70);
            this.Columns.Add("Destination", 70);
            this.Columns.Add("Length", 70);
        }

        public void AddDef(int group, int slot, uint address, uint destination, uint length)
        {
            // Subitem order matches the column order from the constructor. X8 pads to eight
            // uppercase hex digits, so 0x1F0 shows as 000001F0.
            this.Items.Add(new ListViewItem(new string[] {group.ToString(),slot.ToString(),address.ToString("X8"),destination.ToString("X8"),length.ToString("X8") }));
        }
        /// <summary>
        /// index must name an existing row, or the Items indexer throws. Subitem 0 is the item's
        /// own text, which is the Group column.
        /// </summary>
        public void UpdateDef(int index,int group, int slot, uint address, uint destination, uint length)
        {
            this.Items[index].SubItems[0].Text = group.ToString();
            this.Items[index].SubItems[1].Text = slot.ToString();
            this.Items[index].SubItems[2].Text = address.ToString("X8");
            this.Items[index].SubItems[3].Text = destination.ToString("X8");
            this.Items[index].SubItems[4].Text = length.ToString("X8");
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
