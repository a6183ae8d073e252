using System.Windows.Forms;
using ObreLor.GameData;
using ObreLor.Data;
using LorleRel.UnitData;
using LorleRel.GameData;

namespace ObreLor.Forms
{
    /// <summary>
    /// Indicates how to present placing a new pallet
    /// </summary>
    public enum NewPalletMode
    {
        /// <summary>
        /// The user knows the final color
        /// </summary>
        ByKnownColor,
        /// <summary>
        /// The user doesn't know the final color
        /// </summary>
        ByUnknownColor,
        /// <summary>
        /// The user knows the specific location within the preferred pallet
        /// </summary>
        BySpecificOffset
    }
}
