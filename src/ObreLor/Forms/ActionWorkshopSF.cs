/*
 * Provides a WinForms editor for the action nodes of a unit. Three combos and a list pick a node
 * through UnitSelector, and OnDataSelect sends it by raw type either to the motion, attack and
 * collision panels or to the function-call panel. Edits in the attack and collision panels write
 * their index back into the current MotionSF and mark the motion panel pending. The
 * VerifyHandler's MakeChangesEvent then commits the child panels through UpdateAllChanges. The
 * sprite viewer runs in collision mode and is redrawn from the motion when the frame changes, the
 * viewer is toggled or the form is shown.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ObreLor.GameData;
using ObreLor.UnitData;
using LorleRel.Forms;
using LorleRel.Forms.Support.DataControl;
using LorleRel.Forms.Verification;
using ObreLor.GameRom;

namespace ObreLor.Forms
{
    public class ActionWorkshopSF : ActionWorkshop, IUsesViewer
    {
        /// <summary>
        /// Current node when it is a motion. It is set to null on each non-null selection and read
        /// by UpdateAllChanges and OnShown.
        /// </summary>
        private MotionSF motion;
        private FunctionCall function;

        private IContainer components;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabDetails;
        private System.Windows.Forms.Button btnMoveNodeDown;
        private System.Windows.Forms.Button btnMoveNodeUp;
        private System.Windows.Forms.TabPage tabConfig;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TabPage tabAttack;
        private System.Windows.Forms.TabPage tabCollision;
        private System.Windows.Forms.TabPage tabAdditional;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.GroupBox gbData;
        private ObreLor.Controls.UnitCombo cbUnit;
        private ObreLor.Controls.UnitCombo cbActionGroup;
        private ObreLor.Controls.UnitCombo cbAction;
        private LorleRel.Controls.ActionDataListBox lbData;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label55;
        private LorleRel.Forms.TabAttackDetails pAttack;
        private LorleRel.Forms.TabCollision pCollision;
        private LorleRel.Forms.TabMotion pMotion;
        private LorleRel.Controls.ActionDataToolset actionDataToolset1;
        private LorleRel.Forms.TabActionHeader pActionHeader;
        private LorleRel.Forms.FunctionCallPanel pFunction;

        /// <summary>
        /// The base layout is built first, then this form's controls, the toolset and unitSpec.
        /// Initialize comes last because it binds the controls created here.
        /// </summary>
        public ActionWorkshopSF(GameSpec gameSpec)
            : base(gameSpec)
        {
            // Do not remove this line for I know not why
            base.InitializeComponent();
            InitializeComponent();
            this.actionDataToolset1.Init(gameSpec);
            this.unitSpec = gameSpec.UnitSpecSF;
            Initialize();
        }

        /// <summary>
        /// Switches the shared viewer to collision editing and hands it to the collision panel,
        /// which draws the current collision at once.
        /// </summary>
        public override void InitViewer()
        {
            base.InitViewer();

            // SF doesn't use an UnitDataviewer, but a collision viewer instead
            viewerAssist.Viewer.Panel.SetModifyMode(ModifyMode.Collision);
            pCollision.AssociateViewer(viewerAssist.Viewer);
            pCollision.UpdateCollisionView();
        }

        protected override void Initialize()
        {
            base.Initialize();

            // The selector drives the three combos and the list. data is its ActiveData, and the
            // same object is given to every panel, so they all follow one selection.
            unitSelector = new UnitSelector(spec, cbUnit, cbActionGroup, cbAction, lbData, null, null, null);
            data = unitSelector.ActiveData;

            this.pMotion.ActiveData = this.data;
            this.pMotion.Spec = Spec;
            this.pMotion.OnGraphicValueChanged += OnMotionIndexChanged;

            this.pAttack.ActiveData = this.data;
            this.pAttack.PrimaryIndexChanged += new System.Action<int>(this.OnUpdateAttackIndex);

            this.pCollision.ActiveData = this.data;
            this.pCollision.PrimaryIndexChanged += new System.Action<int>(this.OnCollisionIndexChanged);
            this.pCollision.Spec = spec;

            this.pActionHeader.ActiveData = this.data;
            this.pActionHeader.DataLengthChangedEvent += new System.Action<int>(this.OnDataLengthChanged);

            // Runs after the panels are bound, because InitViewer calls into pCollision.
            InitViewer();
            UpdateBitEdits(this.Controls);

            // Tabs start disabled until a selection arrives. OnDataSelect enables them again per
            // node.
            DisableMotionControls();
            EnableControls(tabConfig, false);
            EnableControls(tabAdditional, false);

            // Only the motion, attack and collision panels take part in verification; the action
            // header is not a child.
            verifyHandler = new VerifyHandler();
            verifyHandler.MakeChangesEvent += () => UpdateAllChanges();
            verifyHandler.AddChild(this.pMotion.Verification);
            verifyHandler.AddChild(this.pAttack.Verification);
            verifyHandler.AddChild(this.pCollision.Verification);
            unitSelector.Verification = verifyHandler;

            // The handler is attached before LoadFromUnit(-1), so any selection made by that load
            // reaches OnDataSelect.
            unitSelector.SelectComplete += OnDataSelect;
            unitSelector.CompleteSettings();
            unitSelector.LoadFromUnit(-1);
            actionDataToolset1.SetControls(unitSelector, lbData);
        }

        private void OnDataLengthChanged(int obj)
        {
        }

        /// <summary>
        /// Attack and collision are committed only for motions longer than 8 bytes, the same test
        /// OnDataSelect uses to load them. For an 8-byte motion, only pMotion is updated.
        /// </summary>
        private void UpdateAllChanges()
        {
            if (motion.LengthOfDataInBytes > 8)
            {
                this.pAttack.UpdateNode();
                this.pAttack.Verification.Pending = false;

                this.pCollision.UpdateNode();
                this.pCollision.Verification.Pending = false;
            }
            this.pMotion.UpdateNode();
            this.pMotion.Verification.Pending = false;
        }

        /// <summary>
        /// Refreshes the text of the selected rows, then redraws only if the viewer is set and
        /// visible and the node's exact type is MotionSF. The GetType comparison rejects
        /// subclasses.
        /// </summary>
        private void OnMotionIndexChanged(DataControlEventParams p)
        {
            // The row shows the motion's new frame.
            lbData.RefreshListText(lbData.GetSelectedIndexes());

            if (viewerAssist.ViewerSet && viewerAssist.ViewerVisible && data.Data != null && data.Data.GetType() == typeof(MotionSF))
            {
                viewerAssist.Viewer.ShowNormalSprite(DisplayHelper.GetRequestsFromMotion(
                            spec, data.Unit, (IMotion)data.Data).Requests, false);
            }
        }

        /// <summary>
        /// Stores the new collision index in the motion and marks the motion panel pending, so the
        /// next commit writes it out.
        /// </summary>
        private void OnCollisionIndexChanged(int newIndex)
        {
            ((MotionSF)data.Data).AllCollisionIndex = (uint)newIndex;
            this.pMotion.Verification.Pending = true;
        }

        /// <summary>
        /// Same pattern as the collision index, but for the attack index.
        /// </summary>
        private void OnUpdateAttackIndex(int newIndex)
        {
            ((MotionSF)data.Data).AttackIndex = (uint)newIndex;
            this.pMotion.Verification.Pending = true;
        }

        private void OnDataSelect()
        {
            // Configuration is editable only when an action is selected.
            EnableControls(tabConfig, data.Action != null);
            this.pActionHeader.AutoLoadNode(false);

            if (data.Data == null)
            {
                viewerAssist.ClearSprite();
                EnableMotionControls(false);
            }
            else
            {
                // Node types other than Motion and FunctionCall match no case, so motion and
                // function stay null and the panels keep their previous state.
                RawNodeType type = ((ActionNode)data.Data).RawType;
                motion = null;
                function = null;

                switch (type)
                {
                    case RawNodeType.Motion:
                        pFunction.Visible = false;
                        pMotion.Visible = true;

                        motion = (MotionSF)data.Data;
                        // UpdateSelectMotion enables attack for any length other than 8. The
                        // length test below then sets both tabs again: a 12-byte motion enables
                        // both, and an 8-byte one disables both and clears the collision panel.
                        UpdateSelectMotion();
                        this.pMotion.LoadNode(motion);
                        if (motion.LengthOfDataInBytes > 8)
                        {
                            this.pAttack.LoadNodeExternal((int)motion.AttackIndex);
                            // The collision node is looked up in the unit's AllCollision property
                            // group at the motion's AllCollisionIndex.
                            this.pCollision.LoadNode(data.Unit.GetPropertyGroup(PropertyType.AllCollision).GetNode((int)motion.AllCollisionIndex));
                            EnableControls(tabAttack, true);
                            EnableControls(tabCollision, true);
                        }
                        else
                        {
                            EnableControls(tabAttack, false);
                            EnableControls(tabCollision, false);
                            this.pCollision.ClearNode();
                        }
                        ShowNormalSprite();
                        break;
                    // Swaps the visible panel, disables the motion tabs and clears the sprite,
                    // since a function call has nothing to draw.
                    case RawNodeType.FunctionCall:
                        pFunction.Visible = true;
                        pMotion.Visible = false;

                        DisableMotionControls();
                        function = (FunctionCall)data.Data;
                        pFunction.LoadNode(function);
                        viewerAssist.ClearSprite();
                        break;
                }
            }
        }

        /// <summary>
        /// Same visibility and exact-type checks as OnMotionIndexChanged, without the null test on
        /// data.Data.
        /// </summary>
        private void ShowNormalSprite()
        {
            if (viewerAssist.ViewerSet && viewerAssist.ViewerVisible && data.Data.GetType() == typeof(MotionSF))
            {
                viewerAssist.Viewer.ShowNormalSprite(DisplayHelper.GetRequestsFromMotion(
                            spec, data.Unit, (MotionSF)data.Data).Requests, false);
            }
        }

        private void EnableMotionControls(bool enable = true)
        {
            EnableControls(tabAttack, enable);
            EnableControls(tabCollision, enable);
            EnableControls(tabAdditional, enable);
        }

        private void DisableMotionControls()
        {
            EnableMotionControls(false);
        }

        /// <summary>
        /// A motion of exactly 8 bytes disables the attack tab.
        /// </summary>
        private void UpdateSelectMotion()
        {
            EnableControls(tabAttack, motion.LengthOfDataInBytes != 8);
        }

        /// <summary>
        /// After the base toggles the viewer, a placeholder event refreshes the list row and draws
        /// the current motion.
        /// </summary>
        protected override void spriteViewerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            base.spriteViewerToolStripMenuItem_Click(sender, e);
            OnMotionIndexChanged(new DataControlEventParams(0, null));
        }

        /// <summary>
        /// Shows the viewer only when one is set, and draws a sprite only when a motion is
        /// selected.
        /// </summary>
        protected override void OnShown(System.EventArgs e)
        {
            if (viewerAssist.ViewerSet)
            {
                this.viewerAssist.Show();
                if (motion != null)
                {
                    ShowNormalSprite();
                }
            }
        }

        #region Designer generated code
        /// <summary>
        /// Frees the designer container before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The move-up and move-down buttons are hidden, and the Additional tab
        /// holds only labels.
        /// </summary>
        protected void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabDetails = new System.Windows.Forms.TabPage();
            this.pFunction = new LorleRel.Forms.FunctionCallPanel();
            this.pMotion = new LorleRel.Forms.TabMotion();
            this.tabConfig = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pActionHeader = new LorleRel.Forms.TabActionHeader();
            this.tabAttack = new System.Windows.Forms.TabPage();
            this.pAttack = new LorleRel.Forms.TabAttackDetails();
            this.tabCollision = new System.Windows.Forms.TabPage();
            this.pCollision = new LorleRel.Forms.TabCollision();
            this.tabAdditional = new System.Windows.Forms.TabPage();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.btnMoveNodeDown = new System.Windows.Forms.Button();
            this.btnMoveNodeUp = new System.Windows.Forms.Button();
            this.gbData = new System.Windows.Forms.GroupBox();
            this.actionDataToolset1 = new LorleRel.Controls.ActionDataToolset();
            this.lbData = new LorleRel.Controls.ActionDataListBox();
            this.label53 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.cbAction = new ObreLor.Controls.UnitCombo();
            this.cbActionGroup = new ObreLor.Controls.UnitCombo();
            this.cbUnit = new ObreLor.Controls.UnitCombo();
            this.tabControl.SuspendLayout();
            this.tabDetails.SuspendLayout();
            this.tabConfig.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabAttack.SuspendLayout();
            this.tabCollision.SuspendLayout();
            this.tabAdditional.SuspendLayout();
            this.gbData.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabDetails);
            this.tabControl.Controls.Add(this.tabConfig);
            this.tabControl.Controls.Add(this.tabAttack);
            this.tabControl.Controls.Add(this.tabCollision);
            this.tabControl.Controls.Add(this.tabAdditional);
            this.tabControl.Location = new System.Drawing.Point(312, 52);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(550, 477);
            this.tabControl.TabIndex = 70;
            // 
            // tabDetails
            // 
            this.tabDetails.Controls.Add(this.pFunction);
            this.tabDetails.Controls.Add(this.pMotion);
            this.tabDetails.Location = new System.Drawing.Point(4, 22);
            this.tabDetails.Name = "tabDetails";
            this.tabDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tabDetails.Size = new System.Drawing.Size(542, 451);
            this.tabDetails.TabIndex = 1;
            this.tabDetails.Text = "Details";
            this.tabDetails.UseVisualStyleBackColor = true;
            // 
            // pFunction
            // 
            this.pFunction.Location = new System.Drawing.Point(215, 235);
            this.pFunction.Name = "pFunction";
            this.pFunction.Size = new System.Drawing.Size(58, 45);
            this.pFunction.Spec = null;
            this.pFunction.TabIndex = 83;
            this.pFunction.Visible = false;
            // 
            // pMotion
            // 
            this.pMotion.Location = new System.Drawing.Point(6, 7);
            this.pMotion.Name = "pMotion";
            this.pMotion.Size = new System.Drawing.Size(517, 441);
            this.pMotion.Spec = null;
            this.pMotion.TabIndex = 58;
            // 
            // tabConfig
            // 
            this.tabConfig.Controls.Add(this.groupBox3);
            this.tabConfig.Location = new System.Drawing.Point(4, 22);
            this.tabConfig.Name = "tabConfig";
            this.tabConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tabConfig.Size = new System.Drawing.Size(542, 451);
            this.tabConfig.TabIndex = 2;
            this.tabConfig.Text = "Configuration";
            this.tabConfig.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pActionHeader);
            this.groupBox3.Location = new System.Drawing.Point(20, 22);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(239, 226);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Configuration";
            // 
            // pActionHeader
            // 
            this.pActionHeader.Location = new System.Drawing.Point(13, 19);
            this.pActionHeader.Name = "pActionHeader";
            this.pActionHeader.Size = new System.Drawing.Size(220, 191);
            this.pActionHeader.Spec = null;
            this.pActionHeader.TabIndex = 1;
            // 
            // tabAttack
            // 
            this.tabAttack.Controls.Add(this.pAttack);
            this.tabAttack.Location = new System.Drawing.Point(4, 22);
            this.tabAttack.Name = "tabAttack";
            this.tabAttack.Padding = new System.Windows.Forms.Padding(3);
            this.tabAttack.Size = new System.Drawing.Size(542, 451);
            this.tabAttack.TabIndex = 3;
            this.tabAttack.Text = "Attack Details";
            this.tabAttack.UseVisualStyleBackColor = true;
            // 
            // pAttack
            // 
            this.pAttack.Location = new System.Drawing.Point(16, 22);
            this.pAttack.Name = "pAttack";
            this.pAttack.Size = new System.Drawing.Size(539, 353);
            this.pAttack.Spec = null;
            this.pAttack.TabIndex = 0;
            // 
            // tabCollision
            // 
            this.tabCollision.Controls.Add(this.pCollision);
            this.tabCollision.Location = new System.Drawing.Point(4, 22);
            this.tabCollision.Name = "tabCollision";
            this.tabCollision.Padding = new System.Windows.Forms.Padding(3);
            this.tabCollision.Size = new System.Drawing.Size(542, 451);
            this.tabCollision.TabIndex = 4;
            this.tabCollision.Text = "Collision Properties";
            this.tabCollision.UseVisualStyleBackColor = true;
            // 
            // pCollision
            // 
            this.pCollision.Location = new System.Drawing.Point(6, 12);
            this.pCollision.Name = "pCollision";
            this.pCollision.PreventCollisionIndexLoad = false;
            this.pCollision.Size = new System.Drawing.Size(498, 363);
            this.pCollision.Spec = null;
            this.pCollision.TabIndex = 0;
            // 
            // tabAdditional
            // 
            this.tabAdditional.Controls.Add(this.label49);
            this.tabAdditional.Controls.Add(this.label50);
            this.tabAdditional.Controls.Add(this.label51);
            this.tabAdditional.Controls.Add(this.label52);
            this.tabAdditional.Location = new System.Drawing.Point(4, 22);
            this.tabAdditional.Name = "tabAdditional";
            this.tabAdditional.Padding = new System.Windows.Forms.Padding(3);
            this.tabAdditional.Size = new System.Drawing.Size(542, 451);
            this.tabAdditional.TabIndex = 5;
            this.tabAdditional.Text = "Additional Properties";
            this.tabAdditional.UseVisualStyleBackColor = true;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(18, 18);
            this.label49.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(55, 13);
            this.label49.TabIndex = 33;
            this.label49.Text = "Jump Flag";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(18, 44);
            this.label50.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(55, 13);
            this.label50.TabIndex = 34;
            this.label50.Text = "Line Jump";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(18, 70);
            this.label51.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(120, 13);
            this.label51.TabIndex = 35;
            this.label51.Text = "Line Jump On Hit Guard";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(18, 96);
            this.label52.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(73, 13);
            this.label52.TabIndex = 40;
            this.label52.Text = "Unknown Ref";
            // 
            // btnMoveNodeDown
            // 
            this.btnMoveNodeDown.Location = new System.Drawing.Point(203, 438);
            this.btnMoveNodeDown.Name = "btnMoveNodeDown";
            this.btnMoveNodeDown.Size = new System.Drawing.Size(75, 23);
            this.btnMoveNodeDown.TabIndex = 25;
            this.btnMoveNodeDown.Text = "Down";
            this.btnMoveNodeDown.UseVisualStyleBackColor = true;
            this.btnMoveNodeDown.Visible = false;
            // 
            // btnMoveNodeUp
            // 
            this.btnMoveNodeUp.Location = new System.Drawing.Point(104, 440);
            this.btnMoveNodeUp.Name = "btnMoveNodeUp";
            this.btnMoveNodeUp.Size = new System.Drawing.Size(75, 23);
            this.btnMoveNodeUp.TabIndex = 24;
            this.btnMoveNodeUp.Text = "Up";
            this.btnMoveNodeUp.UseVisualStyleBackColor = true;
            this.btnMoveNodeUp.Visible = false;
            // 
            // gbData
            // 
            this.gbData.Controls.Add(this.actionDataToolset1);
            this.gbData.Controls.Add(this.lbData);
            this.gbData.Controls.Add(this.btnMoveNodeDown);
            this.gbData.Controls.Add(this.btnMoveNodeUp);
            this.gbData.Location = new System.Drawing.Point(12, 62);
            this.gbData.Name = "gbData";
            this.gbData.Size = new System.Drawing.Size(294, 467);
            this.gbData.TabIndex = 76;
            this.gbData.TabStop = false;
            this.gbData.Text = "Data Selection";
            // 
            // actionDataToolset1
            // 
            this.actionDataToolset1.Location = new System.Drawing.Point(6, 438);
            this.actionDataToolset1.Name = "actionDataToolset1";
            this.actionDataToolset1.Size = new System.Drawing.Size(189, 25);
            this.actionDataToolset1.TabIndex = 27;
            // 
            // lbData
            // 
            this.lbData.Data = null;
            this.lbData.FullRowSelect = true;
            this.lbData.GridLines = true;
            this.lbData.HideSelection = false;
            this.lbData.Location = new System.Drawing.Point(6, 19);
            this.lbData.Name = "lbData";
            this.lbData.SelectedIndex = -1;
            this.lbData.Size = new System.Drawing.Size(288, 413);
            this.lbData.TabIndex = 26;
            this.lbData.UseCompatibleStateImageBehavior = false;
            this.lbData.View = System.Windows.Forms.View.Details;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(24, 28);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(26, 13);
            this.label53.TabIndex = 80;
            this.label53.Text = "Unit";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(186, 28);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(69, 13);
            this.label54.TabIndex = 81;
            this.label54.Text = "Action Group";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(399, 28);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(37, 13);
            this.label55.TabIndex = 82;
            this.label55.Text = "Action";
            // 
            // cbAction
            // 
            this.cbAction.Data = null;
            this.cbAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAction.FormattingEnabled = true;
            this.cbAction.Location = new System.Drawing.Point(449, 25);
            this.cbAction.Name = "cbAction";
            this.cbAction.Size = new System.Drawing.Size(126, 21);
            this.cbAction.TabIndex = 79;
            // 
            // cbActionGroup
            // 
            this.cbActionGroup.Data = null;
            this.cbActionGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbActionGroup.FormattingEnabled = true;
            this.cbActionGroup.Location = new System.Drawing.Point(261, 25);
            this.cbActionGroup.Name = "cbActionGroup";
            this.cbActionGroup.Size = new System.Drawing.Size(132, 21);
            this.cbActionGroup.TabIndex = 78;
            // 
            // cbUnit
            // 
            this.cbUnit.Data = null;
            this.cbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnit.FormattingEnabled = true;
            this.cbUnit.Location = new System.Drawing.Point(56, 25);
            this.cbUnit.Name = "cbUnit";
            this.cbUnit.Size = new System.Drawing.Size(124, 21);
            this.cbUnit.TabIndex = 77;
            // 
            // ActionWorkshopSF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(874, 541);
            this.Controls.Add(this.label55);
            this.Controls.Add(this.label54);
            this.Controls.Add(this.label53);
            this.Controls.Add(this.cbAction);
            this.Controls.Add(this.cbActionGroup);
            this.Controls.Add(this.cbUnit);
            this.Controls.Add(this.gbData);
            this.Controls.Add(this.tabControl);
            this.Name = "ActionWorkshopSF";
            this.Text = "Modify Action";
            this.Controls.SetChildIndex(this.tabControl, 0);
            this.Controls.SetChildIndex(this.gbData, 0);
            this.Controls.SetChildIndex(this.cbUnit, 0);
            this.Controls.SetChildIndex(this.cbActionGroup, 0);
            this.Controls.SetChildIndex(this.cbAction, 0);
            this.Controls.SetChildIndex(this.label53, 0);
            this.Controls.SetChildIndex(this.label54, 0);
            this.Controls.SetChildIndex(this.label55, 0);
            this.tabControl.ResumeLayout(false);
            this.tabDetails.ResumeLayout(false);
            this.tabConfig.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.tabAttack.ResumeLayout(false);
            this.tabCollision.ResumeLayout(false);
            this.tabAdditional.ResumeLayout(false);
            this.tabAdditional.PerformLayout();
            this.gbData.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
