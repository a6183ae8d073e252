/*
 * Base window for editing a game's actions: it holds the game spec, a set of child data panels
 * laid over one main panel, a unit selector, and back and forward history stacks of action
 * references. JumpToReference saves the current selection onto the back stack before selecting a
 * new reference, and GoBack and GoForward both route through GoToRef, which moves entries between
 * the two stacks. A sprite viewer is built on demand from a menu item and closed with the form
 * only when it is docked inside it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObreLor.Controls;
using ObreLor.GameData;
using ObreLor.Forms.Sprites;

using LorleRel;
using LorleRel.Forms;
using LorleRel.Forms.Verification;

using ResourceUsed = ObreLor.Properties.Resources;


namespace ObreLor.Forms
{
    public class ActionWorkshop : Form
    {
        protected VerifyHandler verifyHandler;
        public VerifyHandler Verification { get { return verifyHandler; } set { verifyHandler = value; } }
        protected GameSpec spec;
        public GameSpec Spec { get { return spec; } }

        protected List<NodeLayout> pChildDataPanels = new List<NodeLayout>();
        protected UnitSpec unitSpec;
        protected UnitSelector unitSelector;

        protected NodeLayout pMainDataPanel;

        protected ObreLor.Controls.ActionDataElement data;
        protected Stack<ActionReference> referenceStackForward = new Stack<ActionReference>();
        protected Stack<ActionReference> referenceStackBackward = new Stack<ActionReference>();

        protected ViewerAssist viewerAssist;

        private CollisionRelay clsnRelay;
        public CollisionRelay ClsnRelay {
            get { return clsnRelay; }
            set {
                // Once a relay is assigned, any later assignment throws, even one of null, so the
                // relay can be set only once.
                if (clsnRelay != null) { throw new ArgumentException("Collision Relay is not null"); }
                clsnRelay = value;
            }
        }

        public ActionWorkshop()
        {
            InitializeComponent();
        }

        public ActionWorkshop(GameSpec gameSpec)
            : this()
        {
            // In the designer the spec is left unset, so the form can be drawn without game data.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) { return; }
            spec = gameSpec;
        }

        /// <summary>
        /// Reads spec, pMainDataPanel and data, so all three must be set before this runs.
        /// </summary>
        protected virtual void Initialize() {
            // Initialize the Data Pane
            pChildDataPanels.ForEach(x => {
                x.Spec = spec;
                x.Location = pMainDataPanel.Location;
                x.Size = pMainDataPanel.Size;
                x.ActiveData = data;
                x.Visible = false;
            });
        }

        /* INIT */

        private SpriteViewerState viewerState;
        public virtual void InitViewer() {
            viewerAssist = new ViewerAssist(spec, this, true);
            viewerAssist.Viewer.Panel.SetModifyMode(ModifyMode.Collision);
        }

        protected void UpdateBitEdits(Control.ControlCollection controls)
        {
            foreach (Control ctrl in controls) {
                // Exact type match: a subclass of BitEdit is not matched here and is searched for
                // children instead.
                if (typeof(BitEdit) == ctrl.GetType()) {
                    ((BitEdit)ctrl).MinValue = 0x0000;
                    ((BitEdit)ctrl).MaxValue = 0xFFFF;
                } else {
                    // Recursion only descends into controls that are not BitEdits.
                    if (ctrl.Controls.Count > 0) {
                        UpdateBitEdits(ctrl.Controls);
                    }
                }
            }
        }

        protected void EnableControls(TabPage baseControl, bool enable) {
            // Only direct children of the tab page are toggled.
            foreach (Control ctrl in baseControl.Controls) {
                ctrl.Enabled = enable;
            }
        }

        protected void JumpToReference(ActionReference srcReference) {
            referenceStackBackward.Push(unitSelector.ActiveReference.GetCopy());
            // A new jump makes forward history meaningless, so it is discarded.
            referenceStackForward.Clear();
            unitSelector.MakeSelection(srcReference);
        }

        /// <summary>
        /// Only forward history is dropped; back history stays.
        /// </summary>
        protected void ClearRefStack() {
            referenceStackForward.Clear();
        }

        protected void GoBack() {
            GoToRef(ref referenceStackBackward, ref referenceStackForward);
        }

        protected void GoForward() {
            GoToRef(ref referenceStackForward, ref referenceStackBackward);
        }

        /// <summary>
        /// With back stack [A] and B selected, GoBack pops A, pushes B onto forward and selects A.
        /// An empty pull stack does nothing. A null entry still pushes the current reference but
        /// leaves the selection unchanged.
        /// </summary>
        public void GoToRef(ref Stack<ActionReference> pullStack, ref Stack<ActionReference> pushStack) {
            if (pullStack.Count == 0) { return; }
            ActionReference popHold = pullStack.Pop();

            pushStack.Push(unitSelector.ActiveReference.GetCopy());
            if (popHold == null) { return; }
            unitSelector.MakeSelection(popHold);
        }

        /* EVENTS */

        protected void OnClosed(object sender, FormClosedEventArgs e) {
            // A viewer docked inside this form goes with it; a floating one stays for the other
            // forms that share it.
            if (viewerAssist != null && viewerAssist.ViewerSet && !viewerAssist.Viewer.TopLevel) {
                viewerAssist.Viewer.Close();
            }
        }

        protected virtual void spriteViewerToolStripMenuItem_Click(object sender, EventArgs e) {
            InitViewer();
        }

        protected virtual void OnShown(object sender, EventArgs e) {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) { return; } ;
        }

        protected void OnSizeChanged(object sender, EventArgs e) {
            int clientWidth = this.ClientRectangle.Width;
            int clientHeight = this.ClientRectangle.Height;
        }

        private void ActionWorkshop_Load(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // components holds designer-created parts and is disposed only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ActionWorkshop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "ActionWorkshop";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnClosed);
            this.Load += new System.EventHandler(this.ActionWorkshop_Load);
            this.Shown += new System.EventHandler(this.OnShown);
            this.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
    }
}
