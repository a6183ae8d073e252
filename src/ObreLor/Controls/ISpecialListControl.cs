/*
 * Declares a list control with index selection, a multi-selection index array, an enabled flag,
 * bound data and a count.
 */
using System.Windows.Forms;

namespace ObreLor.Controls
{
    public interface ISpecialListControl
    {
        int     SelectedIndex { get; set; }
        bool    Enabled       { get; set; }
        ActionDataElement Data { get; set; }
        int     Count { get; }

        int[] GetSelectedIndexes();
    }
}
