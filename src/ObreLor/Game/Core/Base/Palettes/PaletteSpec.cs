/*
 * Declares an empty palette specification type with only a default constructor.
 */
namespace ObreLor.Game.Core.Base.Palettes
{
    public class PaletteSpec
    {
        public PaletteSpec()
        {

        }
    }
}
