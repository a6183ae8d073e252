using ObreLor.UnitData;

namespace ObreLor.GameData
{
    /// <summary>
    /// Reads and writes the indexes packed into SF motion fields. This base holds the 2nd Impact
    /// and 3rd Strike encoding; NodeHelperNG overrides it for New Generation.
    /// </summary>
    public class NodeHelper
    {
        #region Creator
        public NodeHelper() { }
        #endregion


        #region Attack Index
        // The attack index is stored as a plain number in the high word of the tweakMotion value.
        public virtual uint GetAttackIndex(uint data)
        {
            return data >> 0x10;
        }
        public virtual uint SetAttackIndex(uint baseValue, uint newValue)
        {
            // The low word of baseValue is kept as it was.
            return ((baseValue & 0xFFFF) | (newValue << 0x10));
        }
        #endregion

        #region Graphics Filter/AllCollisionIndex
        // Strip all data except for the all collision index
        public virtual uint GetAllCollisionIndex(uint baseValue)
        {
            // The low 9 bits hold the index, so the largest value is 0x1FF (511).
            return (baseValue & 0x1FF);
        }
        public virtual uint SetAllCollisionIndex(uint baseValue, uint value)
        {
            return ((baseValue & 0xFFFFFE00) | (value & 0x1FF));
        }
        #endregion

        #region CancelSpecValue
        public virtual uint GetCancelSpecValue(MotionSF motion)
        {
            // The cancel value is the low byte of tweakMotion, whatever the motion length.
            return motion.GetValue("tweakMotion") & 0xFF;
        }
        public virtual void SetCancelSpecValue(MotionSF motion, uint value)
        {
            // Bits above the low byte are kept.
            motion.SetValue("tweakMotion", (motion.GetValue("tweakMotion") & 0xFFFFFF00) | (byte)value);
        }
        #endregion

    }
}
