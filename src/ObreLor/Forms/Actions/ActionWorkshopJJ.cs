/*
 * Hosts the action editor window for one game's unit data. A unit selector drives which action
 * node is active, and each selection refreshes the property layouts, the collision tab, the
 * embedded sprite viewer and the sprite selector. Initialize wires the selector's SelectAction and
 * SelectComplete events to UpdateNodeSelector and OnDataSelect. OnDataSelect then picks one of
 * three stacked property panels by the node's raw and decoded type. Sprite drawing goes through
 * ShowNormalSprite, which does nothing until the viewer is visible, so OnShown repeats it for the
 * motion captured during selection. The bottom tab adds history navigation, a jump to the parent
 * action, and a search that collects Motion12 nodes and steps through them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObreLor.Controls;
using ObreLor.Forms.Sprites;
using ObreLor.GameData;
using ObreLor.GameRom;
using ObreLor.Sprites;
using ObreLor.UnitData;
using ObreLor.Forms.NodeTabs.Jojo;
using ObreLor.Forms.Verification;
using LorleRel.Controls;
using LorleRel.Forms;

namespace ObreLor.Forms.Actions
{
    public class ActionWorkshopJJ : ActionWorkshop
    {
        /// <summary>
        /// Set on each selection to the active node when it is a MotionJJ, otherwise null; OnShown
        /// reads it to decide whether to redraw.
        /// </summary>
        MotionJJ motion;
        ActionLayout pAction;
        NodeLayout prevLayout;
        RawNodeType prevNodeType = RawNodeType.None;
        /// <summary>
        /// When true, ShowNormalSprite builds a single request from spriteAddress instead of
        /// decoding a motion; OnDataSelect sets both fields for Motion12 nodes.
        /// </summary>
        bool hasSprite;
        uint spriteAddress;

        SelectorHelper sh;
        bool noUpdateSSControls;

        /// <summary>
        /// Round-robin position into foundRefs for the Do Stuff button; it is reset to 0 whenever
        /// the list is rebuilt.
        /// </summary>
        int referenceCtr = 0;
        List<ActionReference> foundRefs = new List<ActionReference>();

        /// <summary>
        /// Keeps the label's designer text so the Yes/No suffix can be rebuilt on each selection
        /// instead of being appended to earlier output.
        /// </summary>
        String strIsParent = "";
        /// <summary>
        /// Sprite group currently loaded into the selector; -1 matches no group, so the first
        /// successful lookup in UpdateSpriteSelector loads one.
        /// </summary>
        int groupIndex = -1;

        IContainer components = null;
        Label label55;
        Label label54;
        Label label53;
        UnitCombo cbAction;
        UnitCombo cbActionGroup;
        UnitCombo cbUnit;
        Label lblAddress;
        Label lblNested;
        UnitCombo cbNestedAction;
        RadioButton rbActionGroup;
        RadioButton rbNestedAction;
        TabCollision pCollision;
        Panel pPanelSecondary;
        Panel pMainPanel;
        Panel pSidePrimary;
        SpriteSelector spriteSelector;
        CustomTrackbar customTrackbar1;
        Label lblBlindLoad;
        Label lblIsParent;
        Button btnDoStuff;
        Button btnGoBack;
        Button btnGoForward;
        Button btnGoToParent;
        TableLayoutPanel tableLayoutPanel1;
        Panel pPrimaryScroll;
        ActionLayout pActionLayout;
        ActionDataListBox lbData;
        TableLayoutPanel tableLayoutPanel2;
        Panel panel4;
        Label label3;
        ActionDataToolset actionDataToolset;
        Panel panel6;
        Panel panel7;
        Label label4;
        TabControl tcBottom;
        TabPage tabPage1;
        TabPage tpCollision;
        Label label6;
        Label label5;
        TableLayoutPanel tableLayoutPanel3;
        Label label7;
        Panel pPropertyBase;
        Undefined_Layout pUndefinedLayout;
        Layout_x02 pLayout_x02;
        Panel panel2;
        Panel pViewerBase;
        Panel pSelectorScroll;
        Panel panel5;
        Panel panel8;
        Panel panel1;
        Panel panel3;
        Label lblPageProperties;
        HScrollBar sbSelectSSPage;
        Button button1;

        public ActionWorkshopJJ(GameSpec gameSpec)
            : base(gameSpec)
        {
            base.InitializeComponent();
            InitializeComponent();

            strIsParent = lblIsParent.Text;

            // set the properly typed unit spec
            unitSpec = gameSpec.UnitSpecJJ;

            // initialize the main data panel
            pMainDataPanel = pActionLayout;
            pMainDataPanel.Spec = gameSpec;

            // undefined node layout controls (ASSUMES PMAINDATAPANEL IS INITED)
            pUndefinedLayout.Size = pMainDataPanel.Size;
            // The alternate layouts copy the main panel's size and position so all three panels
            // occupy the same spot and only visibility decides which one shows.
            pUndefinedLayout.Location = pMainDataPanel.Location;
            pUndefinedLayout.Spec = gameSpec;

            // 0x02 layout panel (lol name)
            pLayout_x02.Size = pMainDataPanel.Size;
            pLayout_x02.Location = pMainDataPanel.Location;
            pLayout_x02.Spec = gameSpec;

            // the frame tool set will need to reference the gamespec
            actionDataToolset.Init(spec);

            // initialize the sprite selector helper
            sh = new SelectorHelper(gameSpec, spriteSelector);
            SelectorStyle.ForActionWorkshop.Stylize(spriteSelector);
            // Picking a sprite in the selector reaches ChangeSprite with the group index and the
            // sprite's offset.
            sh.OnSelectGroupSprite += new Action<int, uint>(ChangeSprite);

            // these events deal with the sprite controls at the bottom of the screen
            spriteSelector.OnChangePageCount += new System.Action<int>(OnChangeSpriteSelectorPageCount);
            spriteSelector.OnPageChanged += new System.Action<int>(OnChangeSpriteSelectorPageIndex);
            spriteSelector.OnSelectPage += new System.Action<int>(OnSpriteSelectorSelectPage);

            // default initialization
            Initialize();
        }

        void OnSpriteSelectorSelectPage(int index)
        {
            // update page information
            UpdateSSControls();
        }

        void OnChangeSpriteSelectorPageCount(int newCount)
        {
            // if there's more than one page, show the paging controls
            UpdateSSControls();
        }

        void OnChangeSpriteSelectorPageIndex(int newIndex)
        {
            // update bounds for the horizontal scroll bar
            UpdateSSControls();
        }

        void UpdateSSControls()
        {
            // update status/controls
            int numPages = spriteSelector.NumPages;
            int currPage = spriteSelector.CurrentPage;
            // Negative counts are floored at zero before they reach the scroll bar.
            numPages = (numPages < 0) ? 0 : numPages;
            currPage = (currPage < 0) ? 0 : currPage;
            sbSelectSSPage.Minimum = 0;
            sbSelectSSPage.Maximum = Math.Max(0, numPages - 1);
            // A scroll bar rejects a Value above Maximum, so the page is clamped. For 3 pages on
            // page index 2 this gives Maximum 2, Value 2 and the label "3 / 3".
            sbSelectSSPage.Value = Math.Min(currPage, sbSelectSSPage.Maximum);
            lblPageProperties.Text = String.Format("{0} / {1}", currPage + 1, numPages);
        }

        /// <summary>
        /// Only Motion32 nodes take the picked sprite: its offset is written into the action layout
        /// and the viewer redraws. Motion12 and other node types ignore the pick.
        /// </summary>
        void ChangeSprite(int index, uint offset)
        {
            if (data.Data is IUsesSpriteJJ)
            {
                switch (((ActionNode)data.Data).GetNodeType())
                {
                    case NodeType.Motion12:
                        {
                            break;
                        }
                    case NodeType.Motion32:
                        {
                            pActionLayout.SetSpriteAddress(offset);
                            ShowNormalSprite();
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
        }

        protected override void Initialize()
        {
            base.Initialize();

            // The selector binds the unit, group, action and nested-action combos plus the data
            // list, and owns the active selection that data points at.
            unitSelector = new UnitSelector(spec, cbUnit, cbActionGroup, cbAction, lbData, rbActionGroup, rbNestedAction, cbNestedAction);
            data = unitSelector.ActiveData;
            unitSelector.SelectAction += UpdateNodeSelector;

            UpdateBitEdits(Controls);

            pActionLayout.ActiveData = data;
            pActionLayout.Spec = Spec;

            InitViewer();

            pCollision.SetGameSpec(spec);
            pCollision.ActiveData = data;

            verifyHandler = new VerifyHandler();
            // Committing verified changes pushes the collision panel's edits back into its node
            // and clears its pending flag through UpdateAllChanges.
            verifyHandler.MakeChangesEvent += new Action(() => { this.UpdateAllChanges(); });
            verifyHandler.AddChild(pCollision.Verification);
            unitSelector.Verification = verifyHandler;

            // no matter what, we need to update the GUI controls when the nodeselector data is updated
            unitSelector.SelectComplete += new System.Action(OnDataSelect);
            // SelectComplete is hooked before LoadFromUnit(-1) runs, so the first load already
            // refreshes the GUI through OnDataSelect.
            unitSelector.CompleteSettings();
            unitSelector.LoadFromUnit(-1);

            // complete settings to the sub-controls that need the final data loaded
            actionDataToolset.SetControls(unitSelector, lbData);
        }

        void UpdateNodeSelector()
        {
            // on main node select, update the spec update map
            UnitAction updatingAction = unitSelector.ActiveData.Action;

            if (updatingAction == null)
            {
                return;
            }

            // The action receives the selector's current reference and is registered with the spec
            // as the action being updated.
            updatingAction.SetUpdateMap(unitSelector.GetActionReference());
            spec.SetUpdatingAction(updatingAction);
        }

        public override void InitViewer()
        {
            base.InitViewer();

            // associate clsn
            ClsnRelay = viewerAssist.Viewer.Panel.ClsnRelay;
            // The collision tab is handed the viewer panel's relay and the viewer itself, then
            // redraws its own view.
            pCollision.ClsnRelay = ClsnRelay;
            pCollision.AssociateViewer(viewerAssist.Viewer);
            pCollision.UpdateCollisionView();

            viewerAssist.Viewer.FormBorderStyle = FormBorderStyle.None;
            // A Form can be added to another control's Controls only once TopLevel is false.
            // Removing the border and docking to Fill make it fill pViewerBase.
            viewerAssist.Viewer.TopLevel = false;
            pViewerBase.Controls.Add(viewerAssist.Viewer);
            viewerAssist.Viewer.Dock = DockStyle.Fill;
        }

        void UpdateParentChild()
        {
            // An empty action slot has no parent/child state.
            if (data.Action == null)
            {
                return;
            }

            // determine if child or parent
            bool isParent = !((UnitActionJJ)data.Action).IsChild;
            actionDataToolset.Enabled = isParent;
            lblIsParent.Text = strIsParent + ": " + (isParent ? "Yes" : "No");
        }

        void OnDataSelect()
        {
            UpdateParentChild();

            // OnShown draws this motion's sprite; the viewer is hidden until the form is shown.
            motion = data.Data as MotionJJ;

            // motion is assigned before this check, so an empty selection also clears it.
            if (data.Data == null)
            {
                return;
            }

            RawNodeType currNodeType = ((ActionNode)data.Data).RawType;

            if (prevLayout != null && prevNodeType != currNodeType)
            {
                prevLayout.Visible = false;
            }

            lblAddress.Text = String.Format("Node Address: {0:X8}", data.Data.Address);
            lblBlindLoad.Text = String.Format("Blind Load: {0}", ((UnitActionJJ)unitSelector.ActiveData.Action).BlindLoad.ToString());
            // Motion nodes are split again by decoded NodeType, and the listed raw types share the
            // generic layout. Any other raw type throws.
            switch (currNodeType)
            {
                case RawNodeType.Motion:
                    {
                        NodeType nType = ((ActionNode)data.Data).GetNodeType();
                        // A Motion node of any other decoded type changes no panel.
                        switch (nType)
                        {
                            // Motion32 uses the action layout and also loads the unit's collision
                            // node picked by the node's AllCollisionIndex. hasSprite is cleared,
                            // so ShowNormalSprite draws only through the MotionJJ path.
                            case NodeType.Motion32:
                                {
                                    pUndefinedLayout.Visible = false;
                                    pLayout_x02.Visible = false;
                                    pMainDataPanel.LoadNode(data.Data);
                                    pMainDataPanel.Visible = true;
                                    pCollision.LoadNode(data.Unit.PropertyGroups[PropertyType.AllCollision].GetNode((int)((IUsesAllCollision)data.Data).AllCollisionIndex));
                                    hasSprite = false;
                                    ShowNormalSprite();
                                    UpdateSpriteSelector();
                                    break;
                                }
                            // Motion12 shows the x02 layout and records its raw sprite address,
                            // which ShowNormalSprite uses when the node is not a MotionJJ
                            // subclass.
                            case NodeType.Motion12:
                                {
                                    pUndefinedLayout.Visible = false;
                                    pMainDataPanel.Visible = false;
                                    pLayout_x02.LoadNode(data.Data);
                                    pLayout_x02.Visible = true;
                                    hasSprite = true;
                                    spriteAddress = ((IUsesSpriteJJ)data.Data).SpriteAddress;
                                    ShowNormalSprite();
                                    UpdateSpriteSelector();
                                    break;
                                }
                        }
                        break;
                    }
                case RawNodeType.x0C:
                case RawNodeType.x0D:
                case RawNodeType.Motion_NoSprite:
                case RawNodeType.x06:
                case RawNodeType.x07:
                case RawNodeType.x08:
                case RawNodeType.x0B:
                case RawNodeType.x01:
                case RawNodeType.x04:
                case RawNodeType.x05:
                case RawNodeType.x0E:
                case RawNodeType.x0F:
                case RawNodeType.x10:
                case RawNodeType.x12:
                case RawNodeType.None:
                    {
                        // Clears the selector highlight, since these nodes are shown without a
                        // sprite.
                        spriteSelector.SelectedIndex = -1;
                        pMainDataPanel.Visible = false;
                        pLayout_x02.Visible = false;
                        pUndefinedLayout.LoadNode(data.Data);
                        pUndefinedLayout.Visible = true;
                        hasSprite = false;
                        break;
                    }
                default:
                    throw new NotImplementedException();
            }
        }

        void UpdateAllChanges()
        {
            // Writes the collision editor's values into its node and marks the panel as no longer
            // pending.
            pCollision.UpdateNode();
            pCollision.Verification.Pending = false;
        }

        private void ShowNormalSprite()
        {
            // Nothing is drawn until a viewer exists and is visible; OnShown covers any selection
            // made before that.
            if (viewerAssist.ViewerSet && viewerAssist.ViewerVisible)
            {
                // IsSubclassOf is false for MotionJJ itself, so only types derived from it take
                // the decoded-request path.
                if (data.Data.GetType().IsSubclassOf(typeof(MotionJJ)))
                {
                    viewerAssist.Viewer.ShowNormalSprite(DisplayHelper.GetRequestsFromMotion(spec, data.Unit, (MotionJJ)data.Data).Requests, false);
                }
                else if (hasSprite)
                {
                    // One request is built from the stored sprite address, the current unit's
                    // sprite-group offset and that unit's palette.
                    SpriteRequest req = new SpriteRequest(spriteAddress, ((GameJJBA)spec).ParamSprite.SpriteGroupOffsets[unitSelector.UnitNum], PaletteService.GetPalette(spec, ((GameJJBA)spec).GetUnitPaletteAddr(unitSelector.UnitNum)), 0, 0, false, false, false);

                    viewerAssist.Viewer.ShowNormalSprite(new List<SpriteRequest>() { req }, false);
                }
            }
        }

        void UpdateSpriteSelector()
        {
            if (data.Data is IUsesSpriteJJ)
            {
                uint ssOffset = ((IUsesSpriteJJ)data.Data).SpriteAddress;

                // SpriteGroupRefs maps a sprite address to a pair of group index and sprite index.
                // An address that is not in the map leaves the selector unchanged.
                if (((GameJJBA)spec).SpriteGroupRefs.ContainsKey(ssOffset))
                {
                    int groupIndex = ((GameJJBA)spec).SpriteGroupRefs[ssOffset].Item1;
                    int spriteIndex = ((GameJJBA)spec).SpriteGroupRefs[ssOffset].Item2;

                    // The group is reloaded only when it differs from the one already shown;
                    // otherwise only the selection moves. For example, two nodes in group 4 load
                    // it once and then just select their sprite indexes.
                    if (this.groupIndex != groupIndex)
                    {
                        sh.LoadSpriteGroup(spec.SpriteGroups[groupIndex], PaletteService.GetPalette(spec, ((GameJJBA)spec).GetUnitPaletteAddr(unitSelector.UnitNum)), spriteIndex);
                        this.groupIndex = groupIndex;
                    }
                    else
                    {
                        spriteSelector.SelectedIndex = spriteIndex;
                    }
                }
            }
        }

        protected override void OnShown(EventArgs e)
        {
            // The viewer is shown first so the visibility check in ShowNormalSprite passes.
            if (viewerAssist.ViewerSet)
            {
                viewerAssist.Show();
                if (motion != null)
                {
                    ShowNormalSprite();
                }
            }
        }

        private void ActionWorkshopJJ_Load(object sender, EventArgs e)
        {

        }

        private void btnGoToParent_Click(object sender, EventArgs e)
        {
            // Actions not registered as children have no parent to jump to.
            if (!spec.ChildParentMap.ContainsChild(data.Action.Address))
            {
                return;
            }

            uint parentAddress = spec.ChildParentMap.GetParentAddress(data.Action.Address);

            List<ActionReference> refs;
            ActionReference newRef = null;
            if (spec.ActionNodeMap.Map.ContainsKey(parentAddress))
            {
                refs = spec.ActionNodeMap.Map[parentAddress];

                // Among the references to the parent address, the one with DataNum 0 is taken. If
                // none matches, the click does nothing.
                for (int i = 0; i < refs.Count; i++)
                {
                    if (refs[i].DataNum == 0)
                    {
                        newRef = refs[i];
                        break;
                    }
                }
            }

            if (newRef != null)
            {
                JumpToReference(newRef);
            }
        }

        private void btnGoBack_Click(object sender, EventArgs e)
        {
            GoBack();
        }

        private void btnGoForward_Click(object sender, EventArgs e)
        {
            GoForward();
        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void tableLayoutPanel3_Paint(object sender, PaintEventArgs e)
        {

        }
        private void sbSelectSSPage_Scroll(object sender, ScrollEventArgs e)
        {
            noUpdateSSControls = true;
            spriteSelector.SelectPage(sbSelectSSPage.Value, true);
            noUpdateSSControls = false;
        }

        private void btnDoStuff_Click(object sender, EventArgs e)
        {
            // Steps through foundRefs one per click and wraps. With 3 references the clicks select
            // 0, 1 and 2, then 0 again. An empty list does nothing.
            if (foundRefs.Count > referenceCtr)
            {
                unitSelector.MakeSelection(foundRefs[referenceCtr]);
                referenceCtr++;
                if (referenceCtr == foundRefs.Count)
                {
                    referenceCtr = 0;
                }
            }
        }

        /// <summary>
        /// Rebuilds the list from each node that TraverseAllNodes visits whose type is Motion12,
        /// and restarts the stepping at the first entry.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            foundRefs.Clear();

            ((GameJJBA)spec).TraverseAllNodes((unit, unitNum, group, groupNum, action, actionNum, node, nodeNum) =>
            {
                if (node.GetNodeType() == NodeType.Motion12)
                {
                    foundRefs.Add(new ActionReference(unitNum, groupNum, actionNum, nodeNum));
                }
            });
            referenceCtr = 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the form in three docked columns. The left pane holds the unit and action combos,
        /// the node list, the data toolset and the three property layouts stacked in one panel. The
        /// center holds the embedded viewer above the Properties and Collision tabs. The right pane
        /// holds the sprite selector and its page scroll bar. This method hides the base method of
        /// the same name, and the constructor calls both.
        /// </summary>
        protected new void InitializeComponent()
        {
            this.components = new Container();
            this.pCollision = new TabCollision();
            this.label55 = new Label();
            this.label54 = new Label();
            this.label53 = new Label();
            this.cbAction = new UnitCombo();
            this.cbActionGroup = new UnitCombo();
            this.cbUnit = new UnitCombo();
            this.lblAddress = new Label();
            this.lblNested = new Label();
            this.cbNestedAction = new UnitCombo();
            this.rbActionGroup = new RadioButton();
            this.rbNestedAction = new RadioButton();
            this.btnDoStuff = new Button();
            this.lblBlindLoad = new Label();
            this.lblIsParent = new Label();
            this.pPanelSecondary = new Panel();
            this.pSelectorScroll = new Panel();
            this.spriteSelector = new SpriteSelector();
            this.panel5 = new Panel();
            this.lblPageProperties = new Label();
            this.sbSelectSSPage = new HScrollBar();
            this.panel8 = new Panel();
            this.panel1 = new Panel();
            this.panel3 = new Panel();
            this.btnGoBack = new Button();
            this.btnGoForward = new Button();
            this.btnGoToParent = new Button();
            this.pMainPanel = new Panel();
            this.pViewerBase = new Panel();
            this.panel2 = new Panel();
            this.tcBottom = new TabControl();
            this.tabPage1 = new TabPage();
            this.button1 = new Button();
            this.label7 = new Label();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.label6 = new Label();
            this.label5 = new Label();
            this.tpCollision = new TabPage();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.pSidePrimary = new Panel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.panel6 = new Panel();
            this.lbData = new ActionDataListBox();
            this.label3 = new Label();
            this.panel4 = new Panel();
            this.actionDataToolset = new ActionDataToolset();
            this.panel7 = new Panel();
            this.pPropertyBase = new Panel();
            this.pUndefinedLayout = new Undefined_Layout();
            this.pActionLayout = new ActionLayout();
            this.pLayout_x02 = new Layout_x02();
            this.label4 = new Label();
            this.pPrimaryScroll = new Panel();
            this.pPanelSecondary.SuspendLayout();
            this.pSelectorScroll.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pMainPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tcBottom.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tpCollision.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pSidePrimary.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel7.SuspendLayout();
            this.pPropertyBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // pCollision
            // 
            this.pCollision.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pCollision.Location = new Point(99, 10);
            this.pCollision.Name = "pCollision";
            this.pCollision.PreventCollisionIndexLoad = false;
            this.pCollision.Size = new Size(714, 124);
            this.pCollision.Spec = null;
            this.pCollision.TabIndex = 0;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new Point(1, 47);
            this.label55.Margin = new Padding(3, 6, 3, 0);
            this.label55.Name = "label55";
            this.label55.Size = new Size(37, 13);
            this.label55.TabIndex = 97;
            this.label55.Text = "Action";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new Point(113, 4);
            this.label54.Margin = new Padding(3, 6, 3, 0);
            this.label54.Name = "label54";
            this.label54.Size = new Size(36, 13);
            this.label54.TabIndex = 96;
            this.label54.Text = "Group";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new Point(4, 1);
            this.label53.Margin = new Padding(3, 6, 3, 0);
            this.label53.Name = "label53";
            this.label53.Size = new Size(26, 13);
            this.label53.TabIndex = 95;
            this.label53.Text = "Unit";
            // 
            // cbAction
            // 
            this.cbAction.Data = null;
            this.cbAction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAction.FormattingEnabled = true;
            this.cbAction.Location = new Point(4, 63);
            this.cbAction.Name = "cbAction";
            this.cbAction.Size = new Size(103, 21);
            this.cbAction.TabIndex = 94;
            // 
            // cbActionGroup
            // 
            this.cbActionGroup.Data = null;
            this.cbActionGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbActionGroup.FormattingEnabled = true;
            this.cbActionGroup.Location = new Point(116, 17);
            this.cbActionGroup.Name = "cbActionGroup";
            this.cbActionGroup.Size = new Size(125, 21);
            this.cbActionGroup.TabIndex = 93;
            // 
            // cbUnit
            // 
            this.cbUnit.Data = null;
            this.cbUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbUnit.FormattingEnabled = true;
            this.cbUnit.Location = new Point(7, 17);
            this.cbUnit.Name = "cbUnit";
            this.cbUnit.Size = new Size(103, 21);
            this.cbUnit.TabIndex = 92;
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new Point(3, 0);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new Size(77, 13);
            this.lblAddress.TabIndex = 2;
            this.lblAddress.Text = "Node Address:";
            // 
            // lblNested
            // 
            this.lblNested.AutoSize = true;
            this.lblNested.Location = new Point(113, 47);
            this.lblNested.Margin = new Padding(3, 6, 3, 0);
            this.lblNested.Name = "lblNested";
            this.lblNested.Size = new Size(74, 13);
            this.lblNested.TabIndex = 99;
            this.lblNested.Text = "Nested Action";
            // 
            // cbNestedAction
            // 
            this.cbNestedAction.Data = null;
            this.cbNestedAction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbNestedAction.Enabled = false;
            this.cbNestedAction.FormattingEnabled = true;
            this.cbNestedAction.Location = new Point(116, 63);
            this.cbNestedAction.Name = "cbNestedAction";
            this.cbNestedAction.Size = new Size(126, 21);
            this.cbNestedAction.TabIndex = 98;
            // 
            // rbActionGroup
            // 
            this.rbActionGroup.AutoSize = true;
            this.rbActionGroup.Enabled = false;
            this.rbActionGroup.Location = new Point(7, 90);
            this.rbActionGroup.Name = "rbActionGroup";
            this.rbActionGroup.Size = new Size(87, 17);
            this.rbActionGroup.TabIndex = 100;
            this.rbActionGroup.TabStop = true;
            this.rbActionGroup.Text = "Select Group";
            this.rbActionGroup.UseVisualStyleBackColor = true;
            // 
            // rbNestedAction
            // 
            this.rbNestedAction.AutoSize = true;
            this.rbNestedAction.Enabled = false;
            this.rbNestedAction.Location = new Point(116, 91);
            this.rbNestedAction.Name = "rbNestedAction";
            this.rbNestedAction.Size = new Size(92, 17);
            this.rbNestedAction.TabIndex = 101;
            this.rbNestedAction.TabStop = true;
            this.rbNestedAction.Text = "Select Nested";
            this.rbNestedAction.UseVisualStyleBackColor = true;
            // 
            // btnDoStuff
            // 
            this.btnDoStuff.Location = new Point(265, 24);
            this.btnDoStuff.Name = "btnDoStuff";
            this.btnDoStuff.Size = new Size(75, 23);
            this.btnDoStuff.TabIndex = 104;
            this.btnDoStuff.Text = "Do Stuff";
            this.btnDoStuff.UseVisualStyleBackColor = true;
            this.btnDoStuff.Click += new EventHandler(this.btnDoStuff_Click);
            // 
            // lblBlindLoad
            // 
            this.lblBlindLoad.AutoSize = true;
            this.lblBlindLoad.Location = new Point(3, 22);
            this.lblBlindLoad.Name = "lblBlindLoad";
            this.lblBlindLoad.Size = new Size(57, 13);
            this.lblBlindLoad.TabIndex = 102;
            this.lblBlindLoad.Text = "Blind Load";
            // 
            // lblIsParent
            // 
            this.lblIsParent.AutoSize = true;
            this.lblIsParent.Location = new Point(3, 44);
            this.lblIsParent.Name = "lblIsParent";
            this.lblIsParent.Size = new Size(52, 13);
            this.lblIsParent.TabIndex = 103;
            this.lblIsParent.Text = "Is Parent:";
            // 
            // pPanelSecondary
            // 
            this.pPanelSecondary.Controls.Add(this.pSelectorScroll);
            this.pPanelSecondary.Dock = DockStyle.Right;
            this.pPanelSecondary.Location = new Point(1215, 0);
            this.pPanelSecondary.Name = "pPanelSecondary";
            this.pPanelSecondary.Size = new Size(260, 848);
            this.pPanelSecondary.TabIndex = 107;
            // 
            // pSelectorScroll
            // 
            this.pSelectorScroll.AutoScroll = true;
            this.pSelectorScroll.Controls.Add(this.spriteSelector);
            this.pSelectorScroll.Controls.Add(this.panel5);
            this.pSelectorScroll.Controls.Add(this.panel1);
            this.pSelectorScroll.Dock = DockStyle.Fill;
            this.pSelectorScroll.Location = new Point(0, 0);
            this.pSelectorScroll.Name = "pSelectorScroll";
            this.pSelectorScroll.Padding = new Padding(12);
            this.pSelectorScroll.Size = new Size(260, 848);
            this.pSelectorScroll.TabIndex = 107;
            // 
            // spriteSelector
            // 
            this.spriteSelector.Dock = DockStyle.Fill;
            this.spriteSelector.Location = new Point(12, 47);
            this.spriteSelector.Margin = new Padding(9);
            this.spriteSelector.Name = "spriteSelector";
            this.spriteSelector.SelectedIndex = -1;
            this.spriteSelector.Size = new Size(236, 730);
            this.spriteSelector.TabIndex = 105;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.lblPageProperties);
            this.panel5.Controls.Add(this.sbSelectSSPage);
            this.panel5.Controls.Add(this.panel8);
            this.panel5.Dock = DockStyle.Bottom;
            this.panel5.Location = new Point(12, 777);
            this.panel5.Name = "panel5";
            this.panel5.Padding = new Padding(10, 10, 10, 5);
            this.panel5.Size = new Size(236, 59);
            this.panel5.TabIndex = 108;
            // 
            // lblPageProperties
            // 
            this.lblPageProperties.Dock = DockStyle.Top;
            this.lblPageProperties.Location = new Point(10, 33);
            this.lblPageProperties.Name = "lblPageProperties";
            this.lblPageProperties.Size = new Size(216, 21);
            this.lblPageProperties.TabIndex = 109;
            this.lblPageProperties.Text = "0 / 0";
            this.lblPageProperties.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // sbSelectSSPage
            // 
            this.sbSelectSSPage.Dock = DockStyle.Top;
            this.sbSelectSSPage.LargeChange = 1;
            this.sbSelectSSPage.Location = new Point(10, 10);
            this.sbSelectSSPage.Margin = new Padding(5, 5, 5, 0);
            this.sbSelectSSPage.Name = "sbSelectSSPage";
            this.sbSelectSSPage.Padding = new Padding(5, 5, 5, 0);
            this.sbSelectSSPage.Size = new Size(216, 23);
            this.sbSelectSSPage.TabIndex = 108;
            this.sbSelectSSPage.Scroll += new ScrollEventHandler(this.sbSelectSSPage_Scroll);
            // 
            // panel8
            // 
            this.panel8.Location = new Point(8, -107);
            this.panel8.Name = "panel8";
            this.panel8.Size = new Size(324, 35);
            this.panel8.TabIndex = 107;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(236, 35);
            this.panel1.TabIndex = 106;
            // 
            // panel3
            // 
            this.panel3.Location = new Point(8, -107);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(324, 35);
            this.panel3.TabIndex = 107;
            // 
            // btnGoBack
            // 
            this.btnGoBack.Location = new Point(90, 25);
            this.btnGoBack.Name = "btnGoBack";
            this.btnGoBack.Size = new Size(75, 23);
            this.btnGoBack.TabIndex = 108;
            this.btnGoBack.Text = "Go Back";
            this.btnGoBack.UseVisualStyleBackColor = true;
            this.btnGoBack.Click += new EventHandler(this.btnGoBack_Click);
            // 
            // btnGoForward
            // 
            this.btnGoForward.Location = new Point(171, 25);
            this.btnGoForward.Name = "btnGoForward";
            this.btnGoForward.Size = new Size(75, 23);
            this.btnGoForward.TabIndex = 107;
            this.btnGoForward.Text = "Go Forward";
            this.btnGoForward.UseVisualStyleBackColor = true;
            this.btnGoForward.Click += new EventHandler(this.btnGoForward_Click);
            // 
            // btnGoToParent
            // 
            this.btnGoToParent.Location = new Point(9, 25);
            this.btnGoToParent.Name = "btnGoToParent";
            this.btnGoToParent.Size = new Size(75, 23);
            this.btnGoToParent.TabIndex = 106;
            this.btnGoToParent.Text = "GoToParent";
            this.btnGoToParent.UseVisualStyleBackColor = true;
            this.btnGoToParent.Click += new EventHandler(this.btnGoToParent_Click);
            // 
            // pMainPanel
            // 
            this.pMainPanel.BorderStyle = BorderStyle.Fixed3D;
            this.pMainPanel.Controls.Add(this.pViewerBase);
            this.pMainPanel.Controls.Add(this.panel2);
            this.pMainPanel.Dock = DockStyle.Fill;
            this.pMainPanel.Location = new Point(285, 0);
            this.pMainPanel.Name = "pMainPanel";
            this.pMainPanel.Size = new Size(930, 848);
            this.pMainPanel.TabIndex = 108;
            // 
            // pViewerBase
            // 
            this.pViewerBase.Dock = DockStyle.Fill;
            this.pViewerBase.Location = new Point(0, 0);
            this.pViewerBase.Name = "pViewerBase";
            this.pViewerBase.Size = new Size(926, 667);
            this.pViewerBase.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tcBottom);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 667);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(926, 177);
            this.panel2.TabIndex = 0;
            // 
            // tcBottom
            // 
            this.tcBottom.Controls.Add(this.tabPage1);
            this.tcBottom.Controls.Add(this.tpCollision);
            this.tcBottom.Dock = DockStyle.Fill;
            this.tcBottom.Location = new Point(0, 0);
            this.tcBottom.Name = "tcBottom";
            this.tcBottom.SelectedIndex = 0;
            this.tcBottom.Size = new Size(926, 177);
            this.tcBottom.TabIndex = 3;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.button1);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.tableLayoutPanel3);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.btnGoToParent);
            this.tabPage1.Controls.Add(this.btnGoForward);
            this.tabPage1.Controls.Add(this.btnGoBack);
            this.tabPage1.Controls.Add(this.btnDoStuff);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(918, 151);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Properties";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new Point(352, 24);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 113;
            this.button1.Text = "Do Stuff";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click_1);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new Point(262, 3);
            this.label7.Name = "label7";
            this.label7.Size = new Size(87, 13);
            this.label7.TabIndex = 112;
            this.label7.Text = "Miscellaneous";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.lblAddress, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblIsParent, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.lblBlindLoad, 0, 1);
            this.tableLayoutPanel3.Location = new Point(9, 71);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.tableLayoutPanel3.Size = new Size(200, 64);
            this.tableLayoutPanel3.TabIndex = 111;
            this.tableLayoutPanel3.Paint += new PaintEventHandler(this.tableLayoutPanel3_Paint);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new Point(6, 51);
            this.label6.Name = "label6";
            this.label6.Size = new Size(64, 13);
            this.label6.TabIndex = 110;
            this.label6.Text = "Properties";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(6, 3);
            this.label5.Name = "label5";
            this.label5.Size = new Size(68, 13);
            this.label5.TabIndex = 109;
            this.label5.Text = "Navigation";
            // 
            // tpCollision
            // 
            this.tpCollision.Controls.Add(this.tableLayoutPanel1);
            this.tpCollision.Location = new Point(4, 22);
            this.tpCollision.Name = "tpCollision";
            this.tpCollision.Padding = new Padding(3);
            this.tpCollision.Size = new Size(918, 151);
            this.tpCollision.TabIndex = 1;
            this.tpCollision.Text = "Collision";
            this.tpCollision.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 720F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.pCollision, 1, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new Size(912, 145);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // pSidePrimary
            // 
            this.pSidePrimary.Controls.Add(this.tableLayoutPanel2);
            this.pSidePrimary.Dock = DockStyle.Left;
            this.pSidePrimary.Location = new Point(0, 0);
            this.pSidePrimary.Name = "pSidePrimary";
            this.pSidePrimary.Padding = new Padding(3);
            this.pSidePrimary.Size = new Size(285, 848);
            this.pSidePrimary.TabIndex = 110;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 250F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.panel6, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel4, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.actionDataToolset, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.panel7, 1, 3);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 120F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 280F));
            this.tableLayoutPanel2.Size = new Size(279, 842);
            this.tableLayoutPanel2.TabIndex = 108;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.lbData);
            this.panel6.Controls.Add(this.label3);
            this.panel6.Dock = DockStyle.Fill;
            this.panel6.Location = new Point(17, 123);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(244, 404);
            this.panel6.TabIndex = 27;
            // 
            // lbData
            // 
            this.lbData.Data = null;
            this.lbData.Dock = DockStyle.Fill;
            this.lbData.FullRowSelect = true;
            this.lbData.GridLines = true;
            this.lbData.HideSelection = false;
            this.lbData.Location = new Point(0, 28);
            this.lbData.Name = "lbData";
            this.lbData.SelectedIndex = -1;
            this.lbData.Size = new Size(244, 376);
            this.lbData.TabIndex = 26;
            this.lbData.UseCompatibleStateImageBehavior = false;
            this.lbData.View = View.Details;
            // 
            // label3
            // 
            this.label3.Dock = DockStyle.Top;
            this.label3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(0, 0);
            this.label3.Margin = new Padding(3);
            this.label3.Name = "label3";
            this.label3.Padding = new Padding(0, 6, 0, 6);
            this.label3.Size = new Size(244, 28);
            this.label3.TabIndex = 0;
            this.label3.Text = "Action Items";
            this.label3.Click += new EventHandler(this.label3_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.cbActionGroup);
            this.panel4.Controls.Add(this.rbActionGroup);
            this.panel4.Controls.Add(this.cbUnit);
            this.panel4.Controls.Add(this.rbNestedAction);
            this.panel4.Controls.Add(this.label53);
            this.panel4.Controls.Add(this.lblNested);
            this.panel4.Controls.Add(this.cbAction);
            this.panel4.Controls.Add(this.label55);
            this.panel4.Controls.Add(this.label54);
            this.panel4.Controls.Add(this.cbNestedAction);
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Location = new Point(17, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(244, 114);
            this.panel4.TabIndex = 27;
            // 
            // actionDataToolset
            // 
            this.actionDataToolset.Location = new Point(17, 533);
            this.actionDataToolset.Name = "actionDataToolset";
            this.actionDataToolset.Size = new Size(242, 26);
            this.actionDataToolset.TabIndex = 28;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.pPropertyBase);
            this.panel7.Controls.Add(this.label4);
            this.panel7.Dock = DockStyle.Fill;
            this.panel7.Location = new Point(17, 565);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(244, 274);
            this.panel7.TabIndex = 1;
            // 
            // pPropertyBase
            // 
            this.pPropertyBase.Controls.Add(this.pUndefinedLayout);
            this.pPropertyBase.Controls.Add(this.pActionLayout);
            this.pPropertyBase.Controls.Add(this.pLayout_x02);
            this.pPropertyBase.Dock = DockStyle.Fill;
            this.pPropertyBase.Location = new Point(0, 28);
            this.pPropertyBase.Name = "pPropertyBase";
            this.pPropertyBase.Size = new Size(244, 246);
            this.pPropertyBase.TabIndex = 4;
            // 
            // pUndefinedLayout
            // 
            this.pUndefinedLayout.Dock = DockStyle.Fill;
            this.pUndefinedLayout.Location = new Point(0, 0);
            this.pUndefinedLayout.Name = "pUndefinedLayout";
            this.pUndefinedLayout.Size = new Size(244, 246);
            this.pUndefinedLayout.Spec = null;
            this.pUndefinedLayout.TabIndex = 4;
            // 
            // pActionLayout
            // 
            this.pActionLayout.Dock = DockStyle.Fill;
            this.pActionLayout.Location = new Point(0, 0);
            this.pActionLayout.Name = "pActionLayout";
            this.pActionLayout.Size = new Size(244, 246);
            this.pActionLayout.Spec = null;
            this.pActionLayout.TabIndex = 0;
            // 
            // pLayout_x02
            // 
            this.pLayout_x02.Dock = DockStyle.Fill;
            this.pLayout_x02.Location = new Point(0, 0);
            this.pLayout_x02.Name = "pLayout_x02";
            this.pLayout_x02.Size = new Size(244, 246);
            this.pLayout_x02.Spec = null;
            this.pLayout_x02.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.Dock = DockStyle.Top;
            this.label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(0, 0);
            this.label4.Margin = new Padding(3);
            this.label4.Name = "label4";
            this.label4.Padding = new Padding(0, 6, 0, 6);
            this.label4.Size = new Size(244, 28);
            this.label4.TabIndex = 1;
            this.label4.Text = "Item Properties";
            // 
            // pPrimaryScroll
            // 
            this.pPrimaryScroll.AutoScroll = true;
            this.pPrimaryScroll.AutoScrollMinSize = new Size(0, 100);
            this.pPrimaryScroll.Location = new Point(12, 12);
            this.pPrimaryScroll.Name = "pPrimaryScroll";
            this.pPrimaryScroll.Padding = new Padding(3);
            this.pPrimaryScroll.Size = new Size(357, 676);
            this.pPrimaryScroll.TabIndex = 107;
            // 
            // ActionWorkshopJJ
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1475, 848);
            this.Controls.Add(this.pMainPanel);
            this.Controls.Add(this.pSidePrimary);
            this.Controls.Add(this.pPrimaryScroll);
            this.Controls.Add(this.pPanelSecondary);
            this.Name = "ActionWorkshopJJ";
            this.Text = "Action Workshop";
            this.Load += new EventHandler(this.ActionWorkshopJJ_Load);
            this.pPanelSecondary.ResumeLayout(false);
            this.pSelectorScroll.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pMainPanel.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tcBottom.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tpCollision.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pSidePrimary.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.pPropertyBase.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
