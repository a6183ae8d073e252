using System.Collections.Generic;

namespace ObreLor.Forms
{
    /// <summary>
    /// What a shared sprite viewer shows for one owner form, kept while another form uses it.
    /// </summary>
    public class SpriteViewerState
    {
        public SpritePanelState PanelState;
        public List<SpriteRequest> Requests;
        public PositionMode PositionMode;
        public ModifyMode ModifyMode;
        public double Zoom = 1.0;
    }
}
