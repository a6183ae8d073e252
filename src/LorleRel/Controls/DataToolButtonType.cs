using System.Windows.Forms;

// Microsoft VSCore
using Microsoft.WindowsAPICodePack.Dialogs;

// Thats Common
using ObreLor.Data;
using LorleRel.Forms.Support.DataControl;
using ObreLor.Forms;
using ObreLor.GameData;
using ObreLor.Sprites;

// RecordableList Stuff
using LorleRel.Records;

// ActiveDataElement Stuff
using LorleRel.Forms;

// Game Data
using LorleRel.GameRom;

using Newtonsoft.Json;

namespace LorleRel.Controls
{
    /// <summary>
    /// How the tool button is to be handled
    /// </summary>
    public enum DataToolButtonType
    {
        /// <summary>
        /// New button
        /// </summary>
        New,
        /// <summary>
        /// Copy button
        /// </summary>
        Copy,
        /// <summary>
        /// Move up button
        /// </summary>
        MoveUp,
        /// <summary>
        /// Move down button
        /// </summary>
        MoveDown,
        /// <summary>
        /// Remove button
        /// </summary>
        Remove,
        /// <summary>
        /// Given image icon and tooltip
        /// </summary>
        Extra
    }
}
