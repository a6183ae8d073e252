namespace LorleRel.Forms
{
    /// <summary>
    /// How actions are selected
    /// </summary>
    public enum ActionSelectType
    {
        /// <summary>
        /// No selection
        /// </summary>
        None,
        /// <summary>
        /// By group
        /// </summary>
        Group,
        /// <summary>
        /// Nested
        /// </summary>
        Nested
    }

    /// <summary>
    /// Color editing mode
    /// </summary>
    public enum ColorMode
    {
        /// <summary>
        /// Red, green, blue
        /// </summary>
        RGB,
        /// <summary>
        /// Hue, saturation, lightness
        /// </summary>
        HSL
    }

    /// <summary>
    /// Kind of data list control
    /// </summary>
    public enum DataListType
    {
        /// <summary>
        /// List
        /// </summary>
        List,
        /// <summary>
        /// Combo box
        /// </summary>
        Combo
    }

    /// <summary>
    /// How groups are listed
    /// </summary>
    public enum GroupListMode
    {
        /// <summary>
        /// By action
        /// </summary>
        ByAction,
        /// <summary>
        /// By all indexes
        /// </summary>
        ByAllIndexes
    }

    /// <summary>
    /// Represents a form that modifies data and saves it
    /// </summary>
    internal interface IModifyForm
    {
        /// <summary>
        /// Set the save delegate
        /// </summary>
        void SetSaveDelegate();

        /// <summary>
        /// Save handler
        /// </summary>
        void OnSave();
    }

    /// <summary>
    /// Tracking mode
    /// </summary>
    public enum TrackMode
    {
        /// <summary>
        /// Adjust a single item
        /// </summary>
        AdjustSingle,
        /// <summary>
        /// Adjust multiple items
        /// </summary>
        AdjustMultiple,
        /// <summary>
        /// No tracking
        /// </summary>
        None
    }

    /// <summary>
    /// Level of a unit combo
    /// </summary>
    public enum UnitComboType
    {
        /// <summary>
        /// The levels run from Unit down to Nested in the order the unit combos drill in.
        /// </summary>
        Unit,
        Category,
        Action,
        Data,
        Nested,
        /// <summary>
        /// None comes last; any code that compares combo levels by their numeric value depends on
        /// this order.
        /// </summary>
        None
    }

    /// <summary>
    /// How units are listed
    /// </summary>
    public enum UnitListMode
    {
        /// <summary>
        /// Basic
        /// </summary>
        Basic,
        /// <summary>
        /// Indexed by rom
        /// </summary>
        RomIndexed
    }
}
