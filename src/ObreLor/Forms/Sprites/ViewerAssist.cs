/*
 * Ties one external sprite viewer to a parent form. The constructor subscribes to the parent's
 * activation events, then loads and shows the viewer at once. Whenever the parent is activated and
 * the viewer's current assist belongs to a different form, the viewer is handed to this assist.
 * The reference is dropped when the viewer is disposed, and ClearSprite and Show skip a dropped or
 * hidden viewer.
 */
using System;
using System.Windows.Forms;
using ObreLor.Controls.Sprites;
using ObreLor.Forms.Base;
using ObreLor.GameData;


namespace ObreLor.Forms.Sprites
{
    public class ViewerAssist
    {
        GameSpec spec;
        ExternalSpriteViewer viewer;
        SpriteViewerState viewerState;
        Form parentForm;

        /// <summary>
        /// When true, Initialize hands the new viewer to this assist before showing it.
        /// </summary>
        bool pendingShow;

        public ExternalSpriteViewer Viewer { get { return viewer; } }
        public SpriteViewerState ViewerState { get { return viewerState; } }
        public Form ParentForm { get { return parentForm; } }
        
        public ViewerAssist(GameSpec spec, Form parentForm, bool pendingShow = true)
        {
            this.spec = spec;
            this.parentForm = parentForm;
            this.pendingShow = pendingShow;
            parentForm.Deactivate += OnDeactivate;
            parentForm.Activated += OnActivate;

            Initialize();
        }

        public bool ViewerSet { get { return (viewer != null); } }
        public bool ViewerVisible { get { return ((viewer != null) && (viewer.Visible == true)); } }

        
        public void SetViewerState(SpriteViewerState newViewerState)
        {
            viewerState = newViewerState;
        }
        
        private void Initialize()
        {
            // The cast throws if the loaded game form is not an ExternalSpriteViewer.
            viewer = (ExternalSpriteViewer) FormCore.LoadGameForm(spec.Type, spec.ProjectType, GameFormType.SpriteViewer);

            if (pendingShow)
            {
                viewer.StoreStateAndReplaceAssist(this);
            }

            viewer.InitializeState();
            // just in case window gets destroyed, it should disengage
            viewer.Disposed += OnViewerDispose;
            // theoretically resetting this for a new viewer should not be necessary but just to be sure...
            viewer.Panel.SetModifyMode(ModifyMode.None);
            viewer.Show();
        }

        private void OnDeactivate(object sender, EventArgs e) { }

        private void OnActivate(object sender, EventArgs e)
        {
            // The viewer follows whichever parent form was activated last.
            if (viewer != null && viewer.Assist.ParentForm != parentForm)
            {
                viewer.StoreStateAndReplaceAssist(this);
            }
        }

        /// <summary>
        /// Clearing the reference makes ViewerSet and ViewerVisible false, so ClearSprite and Show
        /// do nothing afterwards.
        /// </summary>
        private void OnViewerDispose(object o, EventArgs e)
        {
            viewer = null; // to be safe
        }

        private void OnClosed(object sender, FormClosedEventArgs e)
        {
            if (viewer != null) // implies not disposed
            {
                viewer.Disposed -= OnViewerDispose;
            }
        }
        
        /// <summary>
        /// Drops the viewer reference, then runs the close handler; the viewer form itself is not
        /// closed or disposed here.
        /// </summary>
        public void CloseInstace()
        {
            OnViewerDispose(null, EventArgs.Empty);
            OnClosed(null, null);
        }

        public void ClearSprite()
        {
            if (ViewerVisible)
            {
                viewer.Clear();
            }
        }

        public void Show()
        {
            // Shows a hidden viewer again as long as its reference has not been dropped.
            if (ViewerSet)
            {
                viewer.Show();
            }
        }
    }
}
