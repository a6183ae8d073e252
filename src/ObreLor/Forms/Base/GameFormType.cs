using System;
using Newtonsoft.Json;
using System.Windows.Forms;
using ObreLor.Controls;
using ObreLor.Data;
using ObreLor.Forms.Actions;
using ObreLor.Forms.Code;
using ObreLor.Forms.Debug;
using ObreLor.Forms.Export;
using ObreLor.Forms.Processing;
using ObreLor.Forms.Support.ProcessSupport;
using ObreLor.Forms.Verification;
using Controller.Memory;
using Controller.Memory.Streams;
using ObreLor.GameData;
using ObreLor.GameModify;
using ObreLor.GameRom;
using ObreLor.Supplement;
using Settings;
using ObreLor.Sound;
using ObreLor.Utility;
using Index = ObreLor.Export.Index;
using Sync;
using ObreLor.Executables;
using ObreLor.Forms.MassExecution;

namespace ObreLor.Forms.Base
{
    /// <summary>
    /// Kinds of tool windows the editor can open from a game; ManageCode is the code module
    /// manager.
    /// </summary>
    public enum GameFormType
    {
        SpriteViewer,
        ModifyAction,
        ViewSprites,
        ModifyCharacterPalette,
        ManageCode,
        GameModification,
        Testing,
        ScoreScreen,
        BGSurface,
        SpriteInjector,
        SpriteModifier,
        Debugging
    }
}
