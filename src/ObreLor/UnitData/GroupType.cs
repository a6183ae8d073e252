/*
 * Start indexes and counts for the property and action groups, derived from PropertyType and
 * ActionType values.
 */
namespace ObreLor.UnitData
{
    public static class GroupType
    {
        public const PropertyType MinPropertyType = PropertyType.TweakMotion;
        public const PropertyType MaxPropertyType = PropertyType.AttackDetails;
        /// <summary>
        /// PropertyType.TweakMotion is 10, so property groups start at 10.
        /// </summary>
        public const int PropertyStart = (int)PropertyType.TweakMotion;
        public const int ActionStart = (int)ActionType.NormalOperation;
        /// <summary>
        /// Gives 23 - 10 + 1 = 14, the inclusive span that counts AttackDetails itself.
        /// </summary>
        public const int PropertyCount = (int)MaxPropertyType - (int)MinPropertyType + 1;
        /// <summary>
        /// ActionType.None is 10, so ActionCount is 10, covering NormalOperation through
        /// VictoryPose and leaving out NESTED at 255.
        /// </summary>
        public const int ActionCount = (int)ActionType.None;
    }
}
