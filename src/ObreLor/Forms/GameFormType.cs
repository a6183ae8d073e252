using System;
using System.Windows.Forms;
using System.Net.Security;
using SpriteCreator;
using ObreLor.Base;
using ObreLor.Sprites;
using ObreLor.Custom;
using ObreLor.Controls;
using ObreLor.Input;
using ObreLor.GameData;
using LorleRel.Records;
using LorleRel.Controls;
using LorleRel.GameRom;
using LorleRel.GameData;
using LorleRel.UnitData;

namespace ObreLor.Forms
{
    /// <summary>
    /// Viewing mode
    /// </summary>
    public enum GameFormType
    {
        /// <summary>
        /// Sprite Viewer
        /// </summary>
        SpriteViewer = 0,
        /// <summary>
        /// Action Properties
        /// </summary>
        ModifyAction = 1,
        /// <summary>
        /// View all unit sprites
        /// </summary>
        ViewSprites = 2,
        /// <summary>
        /// Modify Character Pallet
        /// </summary>
        ModifyCharacterPallet = 3,
        /// <summary>
        /// Manage Unit, Level, and Common Code
        /// </summary>
        ManageCode = 4,
        /// <summary>
        /// Other Features
        /// </summary>
        GameModification = 5,
        /// <summary>
        /// A collection of things for debug/testers
        /// </summary>
        Testing = 6,
        /// <summary>
        /// Used to customize/tweak working code
        /// </summary>
        Debugging = 7,
    }
}
