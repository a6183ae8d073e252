/*
 * A clipboard item's contract: GetItems returns its contents as an untyped object, and DataType
 * reports their type to callers.
 */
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
    public interface IClipboardItem
    {
        object GetItems();
        Type DataType { get; }
    }
}
