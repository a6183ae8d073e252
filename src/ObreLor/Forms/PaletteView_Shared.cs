
/*
 * Declares the color model choice and the single-or-multiple adjustment mode for palette views.
 */
namespace ObreLor.Forms
{
    public enum ColorMode
    {
        RGB, HSL
    }
    public enum TrackMode
    {
        AdjustSingle, AdjustMultiple, None
    }
}
