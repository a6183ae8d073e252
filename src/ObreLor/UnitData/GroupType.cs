namespace ObreLor.UnitData
{
    public static class GroupType
    {
        /// <summary>
        /// These bounds assume TweakMotion through AttackDetails form one contiguous numeric run in
        /// PropertyType.
        /// </summary>
        public const PropertyType MinPropertyType = PropertyType.TweakMotion;
        public const PropertyType MaxPropertyType = PropertyType.AttackDetails;
        public const int PropertyStart = (int)PropertyType.TweakMotion;
        public const int ActionStart = (int)ActionType.NormalOperation;
        /// <summary>
        /// Gives 23 - 10 = 13, which leaves out AttackDetails itself; the inclusive span would be
        /// 14.
        /// </summary>
        public const int PropertyCount = (int)MaxPropertyType - (int)MinPropertyType;
        /// <summary>
        /// Holds only while ActionType.None directly follows the last action, giving 10 actions
        /// numbered 0 to 9.
        /// </summary>
        public const int ActionCount = (int)ActionType.None;
    }
}
