using System.Windows.Forms;
using ObreLor.GameData;

namespace ObreLor.Controls
{
    /// <summary>
    /// Indicates result of processing messages
    /// </summary>
    public enum ProcessResultType
    {
        /// <summary>
        /// Successful execution
        /// </summary>
        Success,
        /// <summary>
        /// Error usually causing the audience to instantly panic
        /// </summary>
        Error,
        /// <summary>
        /// Warning
        /// </summary>
        Warning,
        /// <summary>
        /// Something posted for clarification
        /// </summary>
        Info,
        /// <summary>
        /// Report of non categorical processing issue
        /// </summary>
        Undefined
    }
}
