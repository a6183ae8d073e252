/*
 * Turns the five tool strip buttons into edits of the selected action's node list. Each click
 * reads the active action from the unit selector and the selected rows from the list box. It
 * changes the action first and then makes the same insert or removal in the list. Last, it asks
 * the selector to select the row where the change landed. Copy only fills the shared clipboard,
 * which a later New reads. SetControls must be called before the first click, since every handler
 * goes through the selector and the list.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObreLor;
using ObreLor.Forms;
using ObreLor.GameData;
using ObreLor.GameRom;
using ObreLor.UnitData;

namespace LorleRel.Controls
{
    /// <summary>
    /// Tool strip under the node list of an action workshop: New (pastes the copied nodes, or a
    /// copy of the selected node, after the selection), Copy, Move Up, Move Down and Remove. It
    /// works on the selected action's nodes and keeps the list in step.
    /// </summary>
    public class ActionDataToolset : UserControl
    {
        private GameSpec spec;
        private UnitSelector unitSelector;
        private ActionDataListBox lbData;

        private ToolStrip toolStrip;
        private ToolStripButton btnNew;
        private ToolStripButton btnCopy;
        private ToolStripButton btnMoveUp;
        private ToolStripButton btnMoveDown;
        private ToolStripButton btnRemove;

        public ActionDataToolset()
        {
            InitializeComponent();
        }

        public void Init(GameSpec gameSpec)
        {
            spec = gameSpec;
        }

        public void SetControls(UnitSelector selector, ActionDataListBox list)
        {
            unitSelector = selector;
            lbData = list;
        }

        private void OnButtonClick(DataToolButtonType type)
        {
            // A click with no action loaded does nothing.
            UnitAction action = unitSelector.ActiveData.Action;
            if (action == null) { return; }

            int[] selected = lbData.GetSelectedIndexes();

            switch (type)
            {
                case DataToolButtonType.New:
                    InsertNodes(action, selected);
                    break;
                case DataToolButtonType.Copy:
                    if (selected.Length == 0) { return; }
                    // Puts the nodes at the selected rows on the shared clipboard in selection
                    // order; with nothing selected the clipboard keeps what it had.
                    ObreLor.Clipboard.SetItem(new ClipItemDataNode(selected.Select(x => action.GetMtnFuncNode(x)).ToArray()));
                    break;
                case DataToolButtonType.MoveUp:
                    MoveNodes(action, selected, -1);
                    break;
                case DataToolButtonType.MoveDown:
                    MoveNodes(action, selected, 1);
                    break;
                case DataToolButtonType.Remove:
                    RemoveNodes(action, selected);
                    break;
            }
        }

        private void InsertNodes(UnitAction action, int[] selected)
        {
            DataNode[] nodes;
            IClipboardItem item = ObreLor.Clipboard.GetItem();

            // Clipboard content of any other data type is ignored, so a copied node list wins over
            // duplicating the selection.
            if (item != null && item.DataType == typeof(DataNode))
            {
                nodes = (DataNode[])item.GetItems();
            }
            else if (selected.Length > 0)
            {
                // With several rows selected only the last one is duplicated.
                nodes = new DataNode[] { action.GetMtnFuncNode(selected.Last()).GetCopy(true) };
            }
            else
            {
                return;
            }

            // Nodes go after the last selected row, or at the end when nothing is selected; e.g.
            // rows 2 and 3 selected with two clipboard nodes gives position 4 and new rows 4 and
            // 5.
            int position = selected.Length > 0 ? selected.Last() + 1 : lbData.Count;
            action.InsertNodes(position, nodes);
            // The new list rows get the action indexes they now stand for, one per inserted node.
            lbData.InsertRange(position, Enumerable.Range(position, nodes.Length).ToArray());
            unitSelector.SelectData(position);
        }

        /// <summary>
        /// Moves a linear selection one row up or down; the nodes are taken out and put back as
        /// copies at their new place.
        /// </summary>
        private void MoveNodes(UnitAction action, int[] selected, int step)
        {
            // Only a contiguous selection is moved, so the block can be put back as one run.
            if (selected.Length == 0 || !lbData.ListSelectLinear) { return; }

            int first = selected.First();
            int last = selected.Last();
            // A block already at the top or bottom stays put; e.g. rows 0-1 with step -1 stop
            // here.
            if (first + step < 0 || last + step >= lbData.Count) { return; }

            // The copies are read before RemoveNodes shifts the indexes they come from.
            DataNode[] nodes = selected.Select(x => action.GetMtnFuncNode(x).GetCopy(true)).ToArray();

            action.RemoveNodes(selected);
            lbData.RemoveRange(selected);

            // Reinserting at first + step shifts the block by one; e.g. rows 3-4 of 8 moved down
            // leave 6 rows, are inserted at 4 and become rows 4-5, while the old row 5 becomes row
            // 3.
            action.InsertNodes(first + step, nodes);
            lbData.InsertRange(first + step, Enumerable.Range(first + step, nodes.Length).ToArray());

            unitSelector.SelectData(first + step);
        }

        private void RemoveNodes(UnitAction action, int[] selected)
        {
            if (selected.Length == 0) { return; }

            action.RemoveNodes(selected);
            lbData.RemoveRange(selected);

            // Selects the row that took the place of the first removed one, or the new last row
            // when the removal reached the end; an emptied list passes -1.
            unitSelector.SelectData(Math.Min(selected.First(), lbData.Count - 1));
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

        private ToolStripButton CreateButton(string text, Image image, DataToolButtonType type)
        {
            ToolStripButton button = new ToolStripButton();
            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
            button.Image = image;
            button.ImageTransparentColor = Color.Magenta;
            button.Name = "btn" + type.ToString();
            button.Size = new Size(23, 22);
            button.Text = text;
            button.ToolTipText = text;
            // Each button keeps its type in the closure, so all five share OnButtonClick.
            button.Click += (x, y) => OnButtonClick(type);
            return button;
        }

        private void InitializeComponent()
        {
            this.toolStrip = new ToolStrip();
            this.btnNew = CreateButton("New", ObreLor.Properties.Resources.ADD, DataToolButtonType.New);
            this.btnCopy = CreateButton("Copy", ObreLor.Properties.Resources.COPY, DataToolButtonType.Copy);
            this.btnMoveUp = CreateButton("Move Up", ObreLor.Properties.Resources.ARROW_UP, DataToolButtonType.MoveUp);
            this.btnMoveDown = CreateButton("Move Down", ObreLor.Properties.Resources.ARROW_DOWN, DataToolButtonType.MoveDown);
            this.btnRemove = CreateButton("Remove", ObreLor.Properties.Resources.DISABLE, DataToolButtonType.Remove);
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Dock = DockStyle.Fill;
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new ToolStripItem[] {
            this.btnNew,
            this.btnCopy,
            this.btnMoveUp,
            this.btnMoveDown,
            this.btnRemove});
            this.toolStrip.Location = new Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new Size(189, 25);
            this.toolStrip.TabIndex = 0;
            // 
            // ActionDataToolset
            // 
            this.Controls.Add(this.toolStrip);
            this.Name = "ActionDataToolset";
            this.Size = new Size(189, 25);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
