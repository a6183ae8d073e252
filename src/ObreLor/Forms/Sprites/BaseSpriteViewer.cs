using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObreLor.Controls.Sprites;
using ObreLor.GameData;
using ObreLor.Sprites;

namespace ObreLor.Forms.Sprites
{
    /// <summary>
    /// Form holding one SpritePanel (given by the subclass). It turns sprite requests into panel
    /// layers, and when the window is shared by several forms (ViewerAssist) it keeps each owner's
    /// view in that owner's assist.
    /// </summary>
    public class BaseSpriteViewer : Form
    {
        protected GameSpec gameSpec;

        private ViewerAssist assist;
        private CollisionRelay clsnRelay;
        private List<SpriteRequest> lastRequests = new List<SpriteRequest>();

        public virtual SpritePanel Panel { get { return null; } }

        public CollisionRelay ClsnRelay { get { return clsnRelay; } set { clsnRelay = value; } }

        public ViewerAssist Assist { get { return assist; } }

        public BaseSpriteViewer()
        {
        }

        public BaseSpriteViewer(GameSpec srcSpec)
        {
            gameSpec = srcSpec;
        }

        /// <summary>
        /// A collision box picked on the panel is named, with its index, in the title.
        /// </summary>
        protected void OnCollisionIndexChanged(CollisionIndexExt ext)
        {
            Text = String.Format("Sprite Viewer - {0}: {1:X}", ext.type, ext.index);
        }

        /// <summary>
        /// Saves the current view into the assist that owned the viewer and takes over the view
        /// stored in the new one.
        /// </summary>
        public void StoreStateAndReplaceAssist(ViewerAssist newAssist)
        {
            if (assist != null)
            {
                assist.SetViewerState(GetViewerState());
            }

            assist = newAssist;
            InitializeState();
        }

        /// <summary>
        /// Shows the assist's stored view, or an empty view when it has none yet.
        /// </summary>
        public void InitializeState()
        {
            SpriteViewerState viewerState = (assist != null) ? assist.ViewerState : null;

            if (viewerState == null)
            {
                SpritePanelState panelState = SpritePanelState.GetDefaultState();
                panelState.ModifyMode = Panel.ModifyMode;
                Panel.SetState(panelState);
                Clear();
                return;
            }

            Panel.SetPositionMode(viewerState.PositionMode);
            Panel.SetState(viewerState.PanelState);
            Panel.SetModifyMode(viewerState.ModifyMode);
            Panel.SetZoom(viewerState.Zoom);
            ShowNormalSprite(viewerState.Requests, true);
        }

        private SpriteViewerState GetViewerState()
        {
            SpriteViewerState viewerState = new SpriteViewerState();
            SpritePanelState panelState = SpritePanelState.GetDefaultState();
            SpritePanelState current = Panel.GetState();
            panelState.CamPosition = current.CamPosition;
            panelState.AxisX = current.AxisX;
            panelState.AxisY = current.AxisY;
            panelState.Zoom = current.Zoom;
            panelState.ModifyMode = current.ModifyMode;
            panelState.PrevModifyMode = current.PrevModifyMode;
            panelState.SelectedIndex = current.SelectedIndex;

            viewerState.PanelState = panelState;
            viewerState.Requests = lastRequests;
            viewerState.PositionMode = Panel.PositionMode;
            viewerState.ModifyMode = Panel.ModifyMode;
            viewerState.Zoom = Panel.Zoom;
            return viewerState;
        }

        public void ShowNormalSprite(List<SpriteRequest> requests, bool maintainSelection)
        {
            List<SpriteInfo> infos = new List<SpriteInfo>();
            List<Point> positions = new List<Point>();

            foreach (SpriteRequest request in requests)
            {
                NormalSprite sprite = GetSprite(request);
                if (sprite == null) { continue; }

                // SpriteInfo places the bitmap's top-left at the request position minus the
                // sprite's axis, so the axis lands on the position.
                infos.Add(new SpriteInfo(sprite, 0, 0,
                    request.Palette ?? GetDefaultPalette()));
                positions.Add(new Point(request.X, request.Y));
            }

            lastRequests = requests;
            Panel.LoadSprites(infos, positions, maintainSelection);
        }

        public void Clear()
        {
            lastRequests = new List<SpriteRequest>();
            Panel.Clear();
        }

        private NormalSprite GetSprite(SpriteRequest request)
        {
            uint address = request.ByIndex ? SpriteMap.GetSpriteAddress(gameSpec, request.SpriteIndex) : request.SpriteAddress;

            // Empty pointers (0 or all bits set) have no sprite.
            if (address == 0 || address == 0xFFFFFFFF) { return null; }

            if (gameSpec.MasterList.Contains(address) && gameSpec.MasterList.GetRecordable(address) is NormalSpriteDef)
            {
                return SpriteHandler.GetNormalSprite(gameSpec, (NormalSpriteDef)gameSpec.MasterList.GetRecordable(address), request.FlipX, request.FlipY);
            }

            return (NormalSprite)SpriteHandler.GetSprite(gameSpec, address, 0, request.FlipX, request.FlipY);
        }

        /// <summary>
        /// Grey ramp for sprites shown without a palette.
        /// </summary>
        private static Color[] GetDefaultPalette()
        {
            Color[] palette = new Color[64];
            for (int i = 0; i < palette.Length; i++)
            {
                int v = i * 4;
                palette[i] = Color.FromArgb(255, v, v, v);
            }
            return palette;
        }
    }
}
