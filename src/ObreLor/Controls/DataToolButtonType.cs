/*
 * Enumerates six data toolbar button kinds: new, copy, move up, move down, remove and extra.
 */
using System.Windows.Forms;
using ObreLor.Forms.Support;
using ObreLor.Utility;

namespace ObreLor.Controls
{
    public enum DataToolButtonType
    {
        New, 
        Copy, 
        MoveUp, 
        MoveDown, 
        Remove,
        Extra
    }
}
