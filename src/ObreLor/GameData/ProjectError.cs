namespace ObreLor.GameData
{
    /// <summary>
    /// Reason a project could not be used
    /// </summary>
    public enum ProjectError
    {
        /// <summary>
        /// Unspecified error
        /// </summary>
        Unspecified,
        /// <summary>
        /// The game type is invalid
        /// </summary>
        InvalidGameType,
        /// <summary>
        /// The game type does not match
        /// </summary>
        GameTypeMismatch,
        /// <summary>
        /// The program length does not match
        /// </summary>
        ProgramLengthMismatch,
        /// <summary>
        /// The user length does not match
        /// </summary>
        UserLengthMismatch,
        /// <summary>
        /// The rom is already loaded
        /// </summary>
        RomAlreadyLoaded
    }
}
