namespace ObreLor.Base
{
    /// <summary>
    /// Kind of project being worked on
    /// </summary>
    public enum ProjectType
    {
        /// <summary>
        /// Project
        /// </summary>
        Project,
        /// <summary>
        /// Game rom
        /// </summary>
        Game,
        /// <summary>
        /// Nothing loaded
        /// </summary>
        None
    }
}
