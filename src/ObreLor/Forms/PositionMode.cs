using System.Windows.Forms;
using ObreLor.Sprites;
using LorleRel.Records;

namespace ObreLor.Forms
{
    /// <summary>
    /// Indicates positioning mode for calculations
    /// </summary>
    public enum PositionMode
    {
        /// <summary>
        /// None of the following are modified:  ActionCodePosition(s), OriginOffset(s)
        /// </summary>
        None,
        /// <summary>
        /// Calculations are based off of the previous or exposed 'OriginOffset'.
        /// </summary>
        Axis,
        /// <summary>
        /// If the 'Expose' feature is on, OriginOffset(s) remain untouched.
        /// If the 'Expose' feature is off, OriginOffset(s) update based on current sprite dimensions.
        /// </summary>
        FixedCorner,
        /// <summary>
        /// If the 'Expose' feature is on, OriginOffset(s) remaining untouched.
        /// If the 'Expose' feature is off, OriginOffset(s) update based on current sprite dimensions.
        /// </summary>
        FixedMiddle
    }
}
