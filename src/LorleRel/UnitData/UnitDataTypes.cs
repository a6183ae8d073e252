namespace LorleRel.UnitData
{
    /// <summary>
    /// Kind of unit action
    /// </summary>
    public enum ActionType
    {
        /// <summary>
        /// Members take the values 0 to 9 with None as 10. This matches GroupType.ActionStart = 0
        /// and ActionCount = 10.
        /// </summary>
        NormalOperation,
        ClientBehavior1,
        ClientBehavior2,
        Throws,
        ClientBehavior3,
        Tricks,
        Mortals,
        LandingBehavior,
        SubroutineMortal,
        VictoryPose,
        None
    }

    /// <summary>
    /// Direction allowed for a cancel
    /// </summary>
    public enum CancelDirection
    {
        /// <summary>
        /// None is 0, and the single directions occupy 1 to 9.
        /// </summary>
        None,
        DF,
        D,
        DB,
        F,
        N,
        B,
        UF,
        U,
        UB,
        /// <summary>
        /// From NoDBDDF onward, each member names a combination of directions rather than a single
        /// one.
        /// </summary>
        NoDBDDF,
        NoUBUUF,
        ForN,
        BorN,
        BorF,
        BForN
    }

    /// <summary>
    /// Target of a cancel
    /// </summary>
    public enum CancelTarget
    {
        /// <summary>
        /// Target
        /// </summary>
        Target,
        /// <summary>
        /// Any
        /// </summary>
        Any
    }

    /// <summary>
    /// Kind of function
    /// </summary>
    internal enum FunctionType
    {
        /// <summary>
        /// Null and None are two distinct members.
        /// </summary>
        Null,
        None,
        Unknown,
        Basic,
        FullReference,
        DataReference,
        ThrowReference
    }

    /// <summary>
    /// Group ranges for actions and properties
    /// </summary>
    public static class GroupType
    {
        /// <summary>
        /// First property type
        /// </summary>
        public const PropertyType MinPropertyType = PropertyType.TweakMotion;

        /// <summary>
        /// Last property type
        /// </summary>
        public const PropertyType MaxPropertyType = PropertyType.AttackDetails;

        /// <summary>
        /// Start index of properties
        /// </summary>
        public const int PropertyStart = 10;

        /// <summary>
        /// Start index of actions
        /// </summary>
        public const int ActionStart = 0;

        /// <summary>
        /// Number of properties
        /// </summary>
        public const int PropertyCount = 14;

        /// <summary>
        /// Number of actions
        /// </summary>
        public const int ActionCount = 10;
    }

    /// <summary>
    /// Unit load handler
    /// </summary>
    /// <param name="unitIndex">Unit index</param>
    public delegate void OnLoadUnitDelegate(int unitIndex);

    /// <summary>
    /// Group address update handler
    /// </summary>
    /// <param name="typeNum">Type number</param>
    /// <param name="newAddress">New address</param>
    public delegate void OnUpdateGroupAddressDelegate(int typeNum, uint newAddress);

    /// <summary>
    /// Kind of unit property
    /// </summary>
    public enum PropertyType
    {
        /// <summary>
        /// Properties start at 10 so they do not overlap the action values 0 to 9, and match
        /// GroupType.PropertyStart. TweakMotion through AttackDetails is 14 entries, which matches
        /// PropertyCount.
        /// </summary>
        TweakMotion = 10,
        Acceleration,
        SettingsFooterDamage,
        SupportGraphics,
        SupportGraphicsExt,
        ThrownOpponentSpec,
        AllCollision,
        HittableCollision,
        ExtendedCollision,
        ThrowCollision,
        ThrowableCollision,
        AttackCollision,
        BaseCollision,
        AttackDetails,
        /// <summary>
        /// EnemyCtrl through StandardCollision lie above GroupType.MaxPropertyType and so fall
        /// outside the property group range.
        /// </summary>
        EnemyCtrl,
        MissileConfig,
        SAEffect,
        Pallet,
        StandardCollision,
        None
    }

    /// <summary>
    /// Kind of reference error
    /// </summary>
    public enum ReferenceExceptionType
    {
        /// <summary>
        /// Undefined is 0, so a default-initialised value reads as Undefined.
        /// </summary>
        Undefined,
        InvalidIndexUnit,
        InvalidIndexActionGroup,
        InvalidIndexAction,
        InvalidIndexData
    }

    /// <summary>
    /// Super art behavior flag
    /// </summary>
    public enum SuperArtFlag
    {
        /// <summary>
        /// Normal
        /// </summary>
        Normal = 0,
        /// <summary>
        /// Decrease the gauge
        /// </summary>
        DecreaseGauge = 1,
        /// <summary>
        /// Activate on death
        /// </summary>
        ActivateOnDeath = 3
    }
}
