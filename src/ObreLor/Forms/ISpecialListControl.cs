using LorleRel.Forms;
using ObreLor.Controls;

namespace ObreLor.Forms
{
    /// <summary>
    /// Represents a special list control that is used within a modify form
    ///     Must utilize the following to allow the ModifyForm class to bind the visual states (checked items) 
    ///     controlSelectedIndexEditComboUnitActionGroups.CheckedItems
    /// </summary>
    public interface ISpecialListControl
    {
        /// <summary>
        /// The currently selected or selectable index
        /// </summary>
        int SelectedIndex { get; set; }
        /// <summary>
        /// Indicates if the list control is enabled
        /// </summary>
        bool Enabled { get; set; }
        /// <summary>
        /// Data reference to a active data element
        /// </summary>
        ActionDataElement Data { get; set; }
        /// <summary>
        /// Count of items in the control
        /// </summary>
        int Count { get; }
        /// <summary>
        /// Gets the selected or checked items
        /// </summary>
        /// <returns>Array containing integers</returns>
        int[] GetSelectedIndexes();
    }
}
