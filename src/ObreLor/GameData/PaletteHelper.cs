/*
 * Returns a unit's palette set for a colour number, chosen by the series of the GameSpec given at
 * construction.
 */
using System;
using ObreLor.Sprites;
using ObreLor.UnitData;

namespace ObreLor.GameData
{
    public class PaletteHelper
    {
        private GameSpec spec;

        public PaletteHelper(GameSpec srcSpec)
        {
            spec = srcSpec;
        }

        public GamePalette GetUnitPaletteSet(int unitNum, int colorNum)
        {
            // SF3 throws, JOJO casts the unit to UnitJJ, and any other series returns null.
            switch (spec.Series)
            {
                case GameSeries.SF3:
                    throw new ArgumentException("Game Type not supported with this function");
                case GameSeries.JOJO:
                    return ((UnitJJ)spec.UnitSet[unitNum]).GetPaletteSet(colorNum);
            }

            return null;
        }

    }
}
