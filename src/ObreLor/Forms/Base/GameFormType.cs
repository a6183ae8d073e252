/*
 * Enumerates the twelve kinds of game form. No member has an explicit value, so each ordinal
 * follows declaration order, and inserting a member renumbers every member after it.
 */
using System;
using Newtonsoft.Json;
using System.Windows.Forms;
using ObreLor.Controls;
using ObreLor.Data;
using ObreLor.Forms.Actions;
using ObreLor.Forms.Code;
using ObreLor.Forms.Processing;
using ObreLor.Forms.Verification;
using ObreLor.GameData;
using ObreLor.GameRom;
using ObreLor.Sound;

namespace ObreLor.Forms.Base
{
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
