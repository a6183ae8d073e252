using System.Windows.Forms;

namespace ObreLor.Controls
{
    /// <summary>
    /// Ranged edits a span of bits; ByValues picks from named values.
    /// </summary>
    public enum BitEditMode
    {
        Ranged, ByValues
    }
    /// <summary>
    /// Source of a change, letting handlers tell user input from programmatic updates.
    /// </summary>
    public enum BitEditChange
    {
        Private, Input, ValueSet
    }
}
