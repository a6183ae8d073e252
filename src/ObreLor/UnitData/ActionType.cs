namespace ObreLor.UnitData
{
    /// <summary>
    /// None is 10 and equals the action count; GroupType.ActionCount depends on it staying last.
    /// </summary>
    public enum ActionType
    {
        NormalOperation = 0,
        ClientBehavior1 = 1,
        ClientBehavior2 = 2,
        Throws = 3,
        ClientBehavior3 = 4,
        Tricks = 5,
        Mortals = 6,
        LandingBehavior = 7,
        SubroutineMortal = 8,
        VictoryPose = 9,
        None = 10,
        /// <summary>
        /// Group number of JJ nested actions, which belong to no action group.
        /// </summary>
        NESTED = 255
    }
}
