namespace LorleRel.GameData
{
    /// <summary>
    /// Node update handler
    /// </summary>
    public delegate void OnUpdateNode();

    /// <summary>
    /// How a rom is stored
    /// </summary>
    public enum RomType
    {
        /// <summary>
        /// Combined rom files
        /// </summary>
        COMBINED,
        /// <summary>
        /// Separated rom files
        /// </summary>
        SEPARATED,
        /// <summary>
        /// Project
        /// </summary>
        PROJECT,
        /// <summary>
        /// No rom type
        /// </summary>
        NONE
    }
}
