/*
 * Enumerates the six workshop and tool entries a quick toolbar can offer.
 */
using System.Windows.Forms;
using ObreLor.User;

namespace ObreLor.Forms.Base
{
    public enum QuickToolbarOption
    {
        ActionWorkshop,
        PaletteWorkshop,
        SpriteViewer,
        SpriteInjector,
        SpriteModifier,
        GameModifications
    }
}
