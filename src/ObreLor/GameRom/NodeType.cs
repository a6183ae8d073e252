/*
 * Enumerations for game ROM data: node kinds, raw node codes and trick acceleration categories,
 * whose None members sit at opposite ends.
 */
namespace ObreLor.GameRom
{
    /// <summary>
    /// Only the first four members have explicit values, and each later member takes the previous
    /// value plus one, so Motion8 is 3 and Test is 37; inserting a member shifts every value after
    /// it.
    /// </summary>
    public enum NodeType : int
    {
		None = 0,
        ActionHeader = 1,
        ActionFooter = 2,
        Motion8 = 3,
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
        PaletteSpec,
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
        /// Declared after Test, so Motion12 is 38 and Motion32 is 39, away from Motion8 to Motion24
        /// at 3 to 5.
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
        ThrownOpponentSpecJJ,
    }

    /// <summary>
    /// Values run from 0x0 to 0x11 without gaps and do not follow the hex in member names, as with
    /// x01 = 0x2, and None is last, so default(RawNodeType) is FunctionCall.
    /// </summary>
    public enum RawNodeType
    {
        FunctionCall = 0x0,
        Motion = 0x1,
        x01 = 0x2,
        x02 = 0x3,
        x04 = 0x4,
        x05 = 0x5,
        x06 = 0x6,
        x07 = 0x7,
        x08 = 0x8,
        x0B = 0x9,
        x0C = 0xA,
        x0D = 0xB,
        x0E = 0xC,
        x0F = 0xD,
        x10 = 0xE,
        x12 = 0xF,
        Motion_NoSprite = 0x10,
        None = 0x11
    }

    public enum TrickAccelType
    {
        CrouchingNormals = 0x0,
        StandingNormals = 0x1,
        JumpNeutral = 0x2,
        JumpForward = 0x3,
        JumpBack = 0x4,
        Specials = 0x5
    }
}
