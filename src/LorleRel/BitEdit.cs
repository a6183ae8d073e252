namespace LorleRel
{
    /// <summary>
    /// Source of a bit edit change
    /// </summary>
    public enum BitEditChange
    {
        /// <summary>
        /// Private change
        /// </summary>
        Private,
        /// <summary>
        /// Change from user input
        /// </summary>
        Input,
        /// <summary>
        /// Change from setting the value
        /// </summary>
        ValueSet
    }

    /// <summary>
    /// Editing mode of a bit edit
    /// </summary>
    public enum BitEditMode
    {
        /// <summary>
        /// Ranged
        /// </summary>
        Ranged,
        /// <summary>
        /// By values
        /// </summary>
        ByValues
    }
}
