using System.Windows.Forms;
using ObreLor.Base;
using ObreLor.Controls;
using ObreLor.Sprites;
using LorleRel.Records;
using SpriteCreator;
using ObreLor.Input;
using ObreLor.GameData;
using LorleRel.UnitData;
using LorleRel.GameRom;
using LorleRel.GameData;
using LorleRel.Controls;

namespace ObreLor.Forms
{
    /// <summary>
    /// Declares a quick toolbar option list that can be shown on a form that uses this feature
    /// </summary>
    public enum QuickToolbarOption
    {
        /// <summary>
        /// Show buttons relating to the action workshop
        /// </summary>
        ActionWorkshop,
        /// <summary>
        /// Show buttons relating to the pallet workshop
        /// </summary>
        PalletWorkshop,
        /// <summary>
        /// Show buttons relating to the sprite workshop
        /// </summary>
        SpriteWorkshop
    }
}
