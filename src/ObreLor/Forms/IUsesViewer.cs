namespace ObreLor.Forms
{
    /// <summary>
    /// Represents a form that uses a viewer
    /// </summary>
    internal interface IUsesViewer
    {
        /// <summary>
        /// Initialize the viewer
        /// </summary>
        void InitViewer();
    }
}
