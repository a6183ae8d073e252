/*
 * Palette slots for a JJ unit, numbered 0 through 4.
 */
namespace ObreLor.Sprites
{
    public enum UnitPaletteTypeJJ
    {
        Main = 0,
        Vs = 1,
        Challenger = 2,
        Winning = 3,
        WinningStand = 4
    }
}
