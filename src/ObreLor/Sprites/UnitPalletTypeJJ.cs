namespace ObreLor.Sprites
{
    /// <summary>
    /// Represents a unit pallet type
    /// </summary>
    public enum UnitPalletTypeJJ
    {
        /// <summary>
        /// Main
        /// </summary>
        Main,
        /// <summary>
        /// Vs Screen
        /// </summary>
        Vs,
        /// <summary>
        /// Dueling Challenger
        /// </summary>
        Challenger,
        /// <summary>
        /// Winning Screen
        /// </summary>
        Winning,
        /// <summary>
        /// Winning Standing Screen
        /// </summary>
        WinningStand
    }
}
