using System;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using ObreLor.Controls;
using ObreLor.Sound;
using ObreLor.UnitData;
using ObreLor.Sprites;
using ObreLor.Project;
using ObreLor.GameData.Spec.SF;
using ObreLor.GameData.sfiii3;


namespace ObreLor.GameData
{
    public class NodeHelperNG : NodeHelper
    {
        #region Creator
        public NodeHelperNG() { }
        #endregion


        #region Attack Index
        // The attack index, in some situations, can be a negative number
        // stored in the high word of the tweakMotion value.
        public override uint GetAttackIndex(uint data)
        {
            // Casting to int lets the right shift carry the sign bit, giving the negative high
            // word.
            int x = (int)data;
            // A value counts as an attack index only when the top bit is set; otherwise 0 is
            // returned.
            if ((data & 0x80000000) == 0x80000000) {
                x >>= 0x10;
                // Example: data 0xFFFE1234 shifts to -2, so the result is 2.
                return (uint)(x * -1);
            }
            else
                return 0;
        }
        public override uint SetAttackIndex(uint baseValue, uint newValue) {
            // The index is kept in the high word as 0x10000 minus the value, so 2 is stored as
            // 0xFFFE, which GetAttackIndex reads back as 2. The low word of baseValue is kept as
            // it was.
            return ((baseValue & 0xFFFF) | (0x10000 - newValue << 0x10));
        }
        #endregion

        #region Graphics Filter/AllCollisionIndex
        // Strip all data except for the all collision index
        public override uint GetAllCollisionIndex(uint baseValue)
        {
            // The low 9 bits hold the index, so the largest value is 0x1FF (511).
            return (baseValue & 0x1FF);
        }
        public override uint SetAllCollisionIndex(uint baseValue, uint value)
        {
            // Bits above the low 9 are kept; value is ORed in without a mask, so it has to fit in
            // 9 bits.
            return ((baseValue & 0xFFFFFE00) | value);
        }
        #endregion

        #region CancelSpecValue
        public override uint GetCancelSpecValue(MotionSF motion) {
            // The cancel value is in the low byte of tweakMotion for 0x10 byte motions, and of
            // gfx3 for 0x18 byte motions; any other length throws.
            switch (motion.LengthOfDataInBytes) {
                case 0x10:
                    return motion.GetValue("tweakMotion") & 0xFF;
                case 0x18:
                    return motion.GetValue("gfx3") & 0xFF;
                default:
                    throw new Exception("LengthOfDataInBytes cannot be 8");
            }
        }
        public override void SetCancelSpecValue(MotionSF motion, uint value) {
            switch (motion.LengthOfDataInBytes) {
                case 0x10:
                    // For 0x10 byte motions only the low byte is replaced, so its upper
                    // bits are kept.
                    motion.SetValue("tweakMotion", (motion.GetValue("tweakMotion") & 0xFFFFFF00) | (byte)value);
                    break;
                case 0x18:
                    // All bits of gfx3 above the low byte are kept, so 0x12345
                    // with value 0x7F becomes 0x1237F.
                    motion.SetValue("gfx3", (motion.GetValue("gfx3") & 0xFFFFFF00) | (byte)value);
                    break;
                default:
                    throw new Exception("LengthOfDataInBytes cannot be 8");
            }
        }
        #endregion

    }
}
