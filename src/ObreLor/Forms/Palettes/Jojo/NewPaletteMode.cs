using System;
using Newtonsoft.Json;
using System.Windows.Forms;
using ObreLor.Data;
using ObreLor.Forms.Base;
using ObreLor.Forms.Processing;
using ObreLor.Forms.Verification;
using ObreLor.GameData;

namespace ObreLor.Forms.Palettes.Jojo
{
    /// <summary>
    /// How a new palette is seeded: from a known color, from a color index, or from an offset
    /// entered by the user.
    /// </summary>
    public enum NewPaletteMode
    {
        /// <summary>
        /// User provides the known color
        /// </summary>
        ByKnownColor,
        /// <summary>
        /// User provides the color index and alters if needed
        /// </summary>
        ByUnknownColor, 
        /// <summary>
        /// User provides the value to the palette add textbox.
        /// The existing palette will assume the value and adjust
        /// as color table index is changed
        /// </summary>
        BySpecificOffset
    }
}
