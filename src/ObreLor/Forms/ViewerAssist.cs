using System;
using System.Windows.Forms;
using ObreLor.GameData;
using ObreLor.Graphics;
using ObreLor.Properties;
using ObreLor.GameData.Sprites;
using LorleRel.Algorithms;
using ObreLor.Graphics.Rom;
using ObreLor.Graphics.Sprites;
using LorleRel.Core;
using LorleRel.Core.Algorithms;
using LorleRel.Math;
using LorleRel.Forms;

namespace ObreLor.Forms
{
    /// <summary>
    /// Helper class to ensure that the sprite viewer is shown.
    /// </summary>
    public class ViewerAssist
    {
        GameSpec spec;
        ExternalSpriteViewer viewer;
        SpriteViewerState viewerState;
        Form parentForm;
        bool pendingShow;

        /// <summary>
        /// Gets the viewer.
        /// </summary>
        /// <value>The viewer.</value>
        public ExternalSpriteViewer Viewer
        {
            get { return viewer; }
        }

        /// <summary>
        /// Gets the state of the viewer.
        /// </summary>
        /// <value>The state of the viewer.</value>
        public SpriteViewerState ViewerState
        {
            get { return viewerState; }
        }

        /// <summary>
        /// Gets the parent form.
        /// </summary>
        /// <value>The parent form.</value>
        public Form ParentForm
        {
            get { return parentForm; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObreLor.Forms.ViewerAssist"/> class.
        /// </summary>
        /// <param name="spec">The <see cref="GameSpec"/>.</param>
        /// <param name="parentForm">The calling parent form.</param>
        /// <param name="pendingShow">Whether the viewer state is taken over by this assist on creation.</param>
        public ViewerAssist(GameSpec spec, Form parentForm, bool pendingShow = true)
        {
            this.spec = spec;
            this.parentForm = parentForm;
            this.pendingShow = pendingShow;

            // The handlers are attached before the viewer is loaded. OnActivate reads viewer, so
            // it relies on Initialize having set it before the form is activated.
            parentForm.Deactivate += OnDeactivate;
            parentForm.Activated += OnActivate;

            Initialize();
        }

        /// <summary>
        /// Checks if the viewer is available.
        /// </summary>
        public bool ViewerSet { get { return viewer != null; } }

        /// <summary>
        /// Checks if the viewer is available and visible.
        /// </summary>
        public bool ViewerVisible
        {
            get { return viewer != null && viewer.Visible; }
        }

        /// <summary>
        /// Sets the viewer state.
        /// </summary>
        /// <param name="newViewerState"></param>
        public void SetViewerState(SpriteViewerState newViewerState)
        {
            this.viewerState = newViewerState;
        }

        #region Methods

        void Initialize()
        {
            // The cast throws InvalidCastException if the loaded sprite viewer form is not an
            // ExternalSpriteViewer.
            viewer = (ExternalSpriteViewer)FormCore.LoadGameForm(spec.Type, spec.ProjectType, GameFormType.SpriteViewer);

            if (pendingShow) // This is usually done in the parent form initialization (asynchronously). If the viewer isn't pending show, it will not be changed.
            {
                // The handover runs before InitializeState and Show, so the viewer is initialized
                // and shown with this assist already in place.
                viewer.StoreStateAndReplaceAssist(this); // Store the sprite state and change the assist form to this class
            }

            viewer.InitializeState();
            viewer.Disposed += OnViewerDispose;
            // Editing is disabled before Show, so the viewer is never displayed in an editable
            // mode.
            viewer.Panel.SetModifyMode(ModifyMode.None);
            viewer.Show();
        }

        #endregion

        #region Events

        void OnDeactivate(object sender, EventArgs e)
        {
        }

        void OnActivate(object sender, EventArgs e)
        {
            // Reclaims the viewer only when another assist owns it, so reactivating the form that
            // already holds the viewer does not store and replace its state again. Ownership is
            // judged by parent form, not by assist instance.
            if (viewer != null && viewer.Assist.ParentForm != parentForm) // Ensure that the state really belongs to this form (could be reference error)
            {
                viewer.StoreStateAndReplaceAssist(this);
            }
        }

        void OnViewerDispose(object o, EventArgs e)
        {
            // Once cleared, ViewerSet and ViewerVisible report false, and ClearSprite and Show do
            // nothing.
            viewer = null;
        }

        void OnClosed(object sender, FormClosedEventArgs e)
        {
            if (viewer != null)
                viewer.Disposed -= OnViewerDispose;
        }

        /// <summary>
        /// Removes references to the viewer (needed for application shutdown).
        /// </summary>
        public void CloseInstace()
        {
            OnViewerDispose(null, EventArgs.Empty); // Hopefully the viewer has already been terminated at this point
            OnClosed(null, null);
        }

        /// <summary>
        /// Clears / disposes the tile sprite of the viewer.
        /// </summary>
        public void ClearSprite()
        {
            // A viewer that is open but hidden keeps its sprite. Only a visible viewer is cleared.
            if (ViewerVisible)
            {
                viewer.Clear();
            }
        }

        /// <summary>
        /// Shows the viewer.
        /// </summary>
        public void Show()
        {
            // Brings back a viewer that was hidden. Once the viewer has been disposed, this does
            // nothing and no new viewer is created.
            if (ViewerSet)
                viewer.Show();
        }

        #endregion
    }
}
