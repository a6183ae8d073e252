/*
 * Edits the all-collision node of a motion and draws the collision boxes it points to. LoadNode
 * builds one hex spin box per field of the node that does not start with param, and fills it.
 * UpdateCollisionView resolves each field value to a box node in the matching collision group and
 * sends the boxes to the viewer's relay, and the relay reports boxes dragged there through
 * OnBoxMoved. Changes wait in the spin boxes and in movedBoxes until UpdateNode writes them into
 * the nodes, and cancelling the VerifyHandler drops the moved boxes. A relay must be attached
 * through ClsnRelay or AssociateViewer before any box is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObreLor.Controls;
using ObreLor.Forms;
using ObreLor.Forms.Sprites;
using ObreLor.GameData;
using ObreLor.GameRom;
using ObreLor.UnitData;

namespace LorleRel.Forms
{
    /// <summary>
    /// Collision tab of the action workshops. The primary index picks the all-collision node of the
    /// motion; each field of that node is the index of a collision box in the unit's collision
    /// groups. The boxes are pushed to the viewer through the collision relay, and a box moved
    /// there is written back into its node.
    /// </summary>
    public class TabCollision : UserControl
    {
        /// <summary>
        /// Field i is drawn in color i modulo seven, so an eighth field reuses blue.
        /// </summary>
        private static readonly Color[] boxColors = new Color[] {
            Color.Blue, Color.Lime, Color.Yellow, Color.Orange, Color.Red, Color.Magenta, Color.Cyan
        };

        /// <summary>
        /// Field names of the all-collision node mapped to the group holding that kind of box; used
        /// only when the unit has no standard collision group.
        /// </summary>
        private static readonly Dictionary<string, PropertyType> sfBoxGroups = new Dictionary<string, PropertyType>() {
            { "hittable", PropertyType.HittableCollision },
            { "extended", PropertyType.ExtendedCollision },
            { "throw", PropertyType.ThrowCollision },
            { "throwable", PropertyType.ThrowableCollision },
            { "attack", PropertyType.AttackCollision },
            { "base", PropertyType.BaseCollision }
        };

        private GameSpec spec;
        private DataNode allCollisionNode;
        private CollisionRelay clsnRelay;
        private VerifyHandler verification = new VerifyHandler();
        private bool loading;

        /// <summary>
        /// fields and fieldControls run in parallel: fieldControls[i] edits fields[i].
        /// </summary>
        private List<string> fields = new List<string>();
        private List<NumericUpDown> fieldControls = new List<NumericUpDown>();
        /// <summary>
        /// Boxes dragged on the viewer since the last UpdateNode, each listed once.
        /// </summary>
        private List<CollisionBox> movedBoxes = new List<CollisionBox>();

        private Label lblPrimary;
        private NumericUpDown nudPrimaryIndex;
        private TableLayoutPanel tlpFields;

        public event Action<int> PrimaryIndexChanged;

        public ActionDataElement ActiveData { get; set; }

        public GameSpec Spec { get { return spec; } set { spec = value; } }

        public bool PreventCollisionIndexLoad { get; set; }

        public VerifyHandler Verification { get { return verification; } }

        public CollisionRelay ClsnRelay
        {
            set
            {
                clsnRelay = value;
                // Each relay given here gets a handler; AssociateViewer sets one only when none is
                // attached yet.
                clsnRelay.BoxMoved += OnBoxMoved;
            }
        }

        public TabCollision()
        {
            InitializeComponent();
            // Dropped edits leave the boxes as the ROM has them.
            verification.CancelEvent += () => movedBoxes.Clear();
        }

        public void SetGameSpec(GameSpec gameSpec)
        {
            spec = gameSpec;
        }

        public void AssociateViewer(ExternalSpriteViewer srcViewer)
        {
            if (clsnRelay == null)
            {
                ClsnRelay = srcViewer.Panel.ClsnRelay;
            }
        }

        /// <summary>
        /// Shows the given all-collision node: its index in the unit's group and one row per field.
        /// </summary>
        public void LoadNode(DataNode srcAllCollisionNode)
        {
            allCollisionNode = srcAllCollisionNode;
            PropertyGroup group = ActiveData.Unit.GetPropertyGroup(PropertyType.AllCollision);

            loading = true;
            verification.SuspendPendingUpdate = true;

            // An empty group still gives a maximum of 0, and a node not found in the group
            // (IndexOf -1) shows index 0.
            nudPrimaryIndex.Maximum = Math.Max(0, group.DataNodes.Count - 1);
            nudPrimaryIndex.Value = Math.Max(0, group.DataNodes.IndexOf(srcAllCollisionNode));

            // Rows are rebuilt only when the field list differs, so the spin boxes of the previous
            // load are normally reused.
            BuildFieldRows(srcAllCollisionNode.GetNodeType());
            for (int i = 0; i < fields.Count; i++)
            {
                // The loading flag keeps these assignments from marking the tab pending or
                // redrawing once per field; the view is redrawn once below.
                fieldControls[i].Value = srcAllCollisionNode.GetValue(fields[i]);
            }

            verification.SuspendPendingUpdate = false;
            loading = false;

            UpdateCollisionView();
        }

        /// <summary>
        /// Drops the loaded node and its boxes, for a motion that names no collision.
        /// </summary>
        public void ClearNode()
        {
            allCollisionNode = null;
            UpdateCollisionView();
        }

        /// <summary>
        /// Writes the field rows into the all-collision node and the boxes moved on the viewer into
        /// their nodes.
        /// </summary>
        public void UpdateNode()
        {
            foreach (CollisionBox box in movedBoxes)
            {
                box.Node.SetValue("x", (uint)box.Box.X);
                // The viewer rectangle's bottom edge is turned back into the node's upward y; e.g.
                // Y -30 and height 20 store y 10. A negative result is stored as its two's
                // complement in the uint.
                box.Node.SetValue("y", (uint)(-(box.Box.Y + box.Box.Height)));
            }
            movedBoxes.Clear();

            // Moved boxes are written even when no all-collision node is loaded.
            if (allCollisionNode == null) { return; }

            for (int i = 0; i < fields.Count; i++)
            {
                // The spin box maximum came from the field's byte size, so the value fits the
                // field.
                allCollisionNode.SetValue(fields[i], (uint)fieldControls[i].Value);
            }
        }

        /// <summary>
        /// Pushes the boxes named by the field rows to the viewer.
        /// </summary>
        public void UpdateCollisionView()
        {
            if (clsnRelay == null) { return; }

            List<CollisionBox> boxes = new List<CollisionBox>();

            if (allCollisionNode != null && ActiveData != null && ActiveData.Unit != null)
            {
                for (int i = 0; i < fields.Count; i++)
                {
                    int index = (int)fieldControls[i].Value;
                    PropertyGroup group = GetBoxGroup(fields[i]);

                    // Index 0 is taken as "no box".
                    if (group == null || index == 0 || index >= group.DataNodes.Count) { continue; }

                    DataNode boxNode = group.GetNode(index);
                    // The box keeps its field, index and node, so a later move is written back to
                    // the same node.
                    boxes.Add(new CollisionBox(fields[i], index, ReadBox(boxNode), boxColors[i % boxColors.Length], boxNode));
                }
            }

            // SetBoxes gets an empty list when nothing is loaded, as after ClearNode.
            clsnRelay.SetBoxes(boxes);
        }

        /// <summary>
        /// JJ units keep every box in one standard group; SF units have a group per box type.
        /// </summary>
        private PropertyGroup GetBoxGroup(string field)
        {
            Unit unit = ActiveData.Unit;

            // A standard group, when present, serves every field whatever its name.
            if (unit.GroupExists(PropertyType.StandardCollision))
            {
                return unit.GetPropertyGroup(PropertyType.StandardCollision);
            }

            if (sfBoxGroups.ContainsKey(field) && unit.GroupExists(sfBoxGroups[field]))
            {
                return unit.GetPropertyGroup(sfBoxGroups[field]);
            }

            return null;
        }

        /// <summary>
        /// x is the left edge and y the bottom edge above the axis, so the box spans upward; the
        /// rectangle is in screen orientation.
        /// </summary>
        private static Rectangle ReadBox(DataNode boxNode)
        {
            int x = GetSigned(boxNode, "x");
            int y = GetSigned(boxNode, "y");
            int width = (int)boxNode.GetValue("width");
            int height = (int)boxNode.GetValue("height");
            // e.g. x -8, y 4, width 16 and height 20 give the rectangle (-8, -24, 16, 20), with
            // its top at -24 and its bottom at -4.
            return new Rectangle(x, -(y + height), width, height);
        }

        private static int GetSigned(DataNode boxNode, string field)
        {
            uint value = boxNode.GetValue(field);
            // Sign extension follows the field's byte size; e.g. a 1-byte FF reads as -1 and a
            // 2-byte FFF0 as -16.
            switch (NodeSpec.GetValueSize(boxNode.GetNodeType(), field))
            {
                case 1: return (sbyte)value;
                case 2: return (short)value;
                default: return (int)value;
            }
        }

        private void OnBoxMoved(CollisionBox box)
        {
            // A box with no node has nothing to write back and is ignored.
            if (box.Node == null) { return; }

            if (!movedBoxes.Contains(box)) { movedBoxes.Add(box); }
            verification.Pending = true;
        }

        private void BuildFieldRows(NodeType type)
        {
            List<string> newFields = new List<string>();
            foreach (string field in NodeSpec.GetFieldNames(type))
            {
                // Fields starting with param get no row, so they are neither shown nor written by
                // UpdateNode.
                if (!field.StartsWith("param")) { newFields.Add(field); }
            }

            // Joining the names detects the same fields in the same order.
            if (String.Join(",", newFields) == String.Join(",", fields)) { return; }

            fields = newFields;
            fieldControls.Clear();
            tlpFields.SuspendLayout();
            tlpFields.Controls.Clear();
            tlpFields.RowCount = fields.Count;

            for (int i = 0; i < fields.Count; i++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Margin = new Padding(3, 6, 3, 0);
                label.Text = GetFieldLabel(fields[i]);

                NumericUpDown nud = new NumericUpDown();
                nud.Hexadecimal = true;
                // The spin box covers the field's full unsigned range; e.g. a 1-byte field gets FF
                // and a 2-byte field FFFF.
                nud.Maximum = (decimal)((1L << (NodeSpec.GetValueSize(type, fields[i]) * 8)) - 1);
                nud.Name = "nud_" + fields[i];
                nud.Width = 80;
                nud.ValueChanged += OnFieldValueChanged;

                tlpFields.Controls.Add(label, 0, i);
                tlpFields.Controls.Add(nud, 1, i);
                fieldControls.Add(nud);
            }
            tlpFields.ResumeLayout(true);
        }

        /// <summary>
        /// The game's display name for a key when it has one.
        /// </summary>
        private string GetFieldLabel(string field)
        {
            if (spec != null)
            {
                // Each entry pairs a display name at 0 with the field key at 1; the first match
                // wins.
                foreach (string[] names in spec.UnitSpec.AllCollisionIndexNames)
                {
                    if (names[1] == field) { return names[0]; }
                }
            }
            return field;
        }

        private void OnFieldValueChanged(object sender, EventArgs e)
        {
            if (loading) { return; }

            verification.Pending = true;
            // The viewer follows every spin box edit at once, before the edit is applied to the
            // node.
            UpdateCollisionView();
        }

        private void OnPrimaryIndexChanged(object sender, EventArgs e)
        {
            if (loading) { return; }

            int newIndex = (int)nudPrimaryIndex.Value;

            if (PrimaryIndexChanged != null)
            {
                PrimaryIndexChanged(newIndex);
            }

            // With PreventCollisionIndexLoad set, the new index is only reported and the shown
            // node stays as it was.
            if (!PreventCollisionIndexLoad)
            {
                LoadNode(ActiveData.Unit.GetPropertyGroup(PropertyType.AllCollision).GetNode(newIndex));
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
            this.lblPrimary = new Label();
            this.nudPrimaryIndex = new NumericUpDown();
            this.tlpFields = new TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrimaryIndex)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPrimary
            // 
            this.lblPrimary.AutoSize = true;
            this.lblPrimary.Location = new Point(6, 8);
            this.lblPrimary.Name = "lblPrimary";
            this.lblPrimary.Text = "All Collision Index";
            // 
            // nudPrimaryIndex
            // 
            this.nudPrimaryIndex.Hexadecimal = true;
            this.nudPrimaryIndex.Location = new Point(120, 6);
            this.nudPrimaryIndex.Name = "nudPrimaryIndex";
            this.nudPrimaryIndex.Size = new Size(80, 20);
            this.nudPrimaryIndex.TabIndex = 0;
            this.nudPrimaryIndex.ValueChanged += new EventHandler(this.OnPrimaryIndexChanged);
            // 
            // tlpFields
            // 
            this.tlpFields.AutoSize = true;
            this.tlpFields.ColumnCount = 2;
            this.tlpFields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 114F));
            this.tlpFields.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tlpFields.Location = new Point(3, 34);
            this.tlpFields.Name = "tlpFields";
            this.tlpFields.Size = new Size(220, 20);
            this.tlpFields.TabIndex = 1;
            // 
            // TabCollision
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.lblPrimary);
            this.Controls.Add(this.nudPrimaryIndex);
            this.Controls.Add(this.tlpFields);
            this.Name = "TabCollision";
            this.Size = new Size(498, 363);
            ((System.ComponentModel.ISupportInitialize)(this.nudPrimaryIndex)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
