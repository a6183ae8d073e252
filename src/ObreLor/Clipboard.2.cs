using System;
using System.Collections.Concurrent;
using System.Linq.Expressions;
using System.Windows.Forms;
using Newtonsoft.Json;
using ObreLor.Controls.Sprites;
using ObreLor.Data;
using ObreLor.Forms;
using ObreLor.Forms.Base;
using ObreLor.Forms.Processing;
using ObreLor.GameData;

namespace ObreLor
{
    /// <summary>
    /// An item held on the internal clipboard, with the type needed to cast what GetItems returns.
    /// </summary>
    public interface IClipboardItem
    {
        object GetItems();
        Type DataType { get; }
    }
    /// <summary>
    /// Names of stored settings for recent paths and sprite injection options; the member names are
    /// used as keys, so renaming one loses the saved value.
    /// </summary>
    public enum RegSubKey
    {
        RecentPathLoadProject,
        RecentPathLoadRom,
        RecentPathExportSprites,
        RecentPathAddSpritePalette,
        RecentPathAddSpriteSourceDir,
        SpriteInjectionXAxis,
        SpriteInjectionYAxis,
        SpriteInjectionLastSourceDir,
        SpriteInjectionLastPaletteDir,
        ExportSpriteLastDestinationDir,
        LastLoadVersion,
        
    }
}
