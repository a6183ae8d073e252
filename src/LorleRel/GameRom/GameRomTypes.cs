/*
 * Declares enumerations used with game rom data: attack buttons, directional inputs, node kinds,
 * raw node kinds and trick acceleration categories. Each member takes an implicit value counting
 * up from zero in declaration order, so inserting or reordering members shifts the numbers of all
 * later members.
 */
namespace LorleRel.GameRom
{
    /// <summary>
    /// Character attack button
    /// </summary>
    public enum CharacterButton
    {
        LP,
        MP,
        HP,
        LK,
        MK,
        HK
    }

    /// <summary>
    /// Character directional input
    /// </summary>
    public enum CharacterDirectional
    {
        U,
        D,
        L,
        R
    }

    /// <summary>
    /// Kind of rom node
    /// </summary>
    public enum NodeType
    {
        /// <summary>
        /// None is 0 here, so a default NodeType field or an uninitialized array element reads as
        /// None.
        /// </summary>
        None,
        ActionHeader,
        ActionFooter,
        Motion8,
        Motion16,
        Motion24,
        FunctionCall8,
        FunctionCall16,
        FunctionCall24,
        Collision4,
        Collision8,
        Collision12,
        Collision16,
        Collision20,
        AllCollisionNG,
        AllCollision2I,
        AllCollision3S,
        AllCollisionJJBA,
        TweakMotion,
        Acceleration,
        AttackDetails,
        MissileConfig,
        TrickDef,
        TrickDefAlt,
        InputSpec,
        CommandHeader,
        CommandLever,
        CommandFooter,
        PalletSpec,
        SupportGfxSpec,
        SupportGfxSpecExt,
        ThrownOpponentSpec,
        SASettings,
        RawSampleHeader,
        RawSampleDataRef,
        EnemyCtrl,
        SAEffect,
        Test,
        /// <summary>
        /// Motion12 and Motion32 come after Test rather than beside the other motion sizes, so
        /// numeric order does not group node kinds. Adding new kinds at the end keeps existing
        /// values unchanged.
        /// </summary>
        Motion12,
        Motion32,
        Action_x01,
        Action_x03,
        Action_x04,
        Action_x05,
        Action_x06,
        Action_x07,
        Action_x08,
        Action_x0B,
        Action_x0C,
        Action_x0D,
        Action_x0E,
        Action_x0F,
        Action_x10,
        Action_x12,
        MotionJJ_NoSprite,
        ThrownOpponentSpecJJ
    }

    /// <summary>
    /// Kind of raw node
    /// </summary>
    public enum RawNodeType
    {
        /// <summary>
        /// Unlike NodeType, None is last here, so default(RawNodeType) is FunctionCall, value 0,
        /// not None.
        /// </summary>
        FunctionCall,
        Motion,
        x01,
        x02,
        x04,
        x05,
        x06,
        x07,
        x08,
        x0B,
        x0C,
        x0D,
        x0E,
        x0F,
        x10,
        x12,
        Motion_NoSprite,
        None
    }

    /// <summary>
    /// Trick acceleration category
    /// </summary>
    public enum TrickAccelType
    {
        CrouchingNormals,
        StandingNormals,
        JumpNeutral,
        JumpForward,
        JumpBack,
        Specials
    }
}
