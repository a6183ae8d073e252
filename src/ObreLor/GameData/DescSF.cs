namespace ObreLor.GameData
{
    /// <summary>
    /// Display names of the SF action groups, indexed by ActionType (0 to 9).
    /// </summary>
    public static class DescSF
    {
        public static string[] CategoryNames = new string[] {
            "Normal Operation",
            "Client Behavior 1",
            "Client Behavior 2",
            "Throws",
            "Client Behavior 3",
            "Tricks",
            "Mortals",
            "Landing Behavior",
            "Subroutine Mortal",
            "Victory Pose"
        };
    }
}
