/*
 * Declares the ModifyMode and PositionMode choice sets for sprite controls.
 */
using System.Windows.Forms;

namespace ObreLor.Controls.Sprites
{
    public enum ModifyMode { Collision, None, Sprite, Location }
    public enum PositionMode { None, Axis, FixedCorner, FixedMiddle }
}
