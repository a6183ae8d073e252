using ObreLor.GameData;

namespace LorleRel.Records
{
    /// <summary>
    /// Direction of consolidation
    /// </summary>
    public enum ConsolidateDirection
    {
        /// <summary>
        /// Forward
        /// </summary>
        Forward,
        /// <summary>
        /// Reverse
        /// </summary>
        Reverse
    }

    /// <summary>
    /// Address update handler
    /// </summary>
    /// <param name="oldAddress">Old address</param>
    /// <param name="newAddress">New address</param>
    public delegate void OnUpdateAddressDelegate(uint oldAddress, uint newAddress);

    /// <summary>
    /// Recordable move handler
    /// </summary>
    /// <param name="spec">GameSpec</param>
    /// <param name="p">RecordableMoveParams</param>
    public delegate void RecordableMove(GameSpec spec, RecordableMoveParams p);

    /// <summary>
    /// State of a source space
    /// </summary>
    public enum SourceSpace
    {
        /// <summary>
        /// Unused
        /// </summary>
        Unused,
        /// <summary>
        /// Allocated
        /// </summary>
        Allocated
    }

    /// <summary>
    /// Kind of space group
    /// </summary>
    public enum SpaceGroupType
    {
        /// <summary>
        /// Program
        /// </summary>
        Program,
        /// <summary>
        /// User
        /// </summary>
        User,
        /// <summary>
        /// Temporary
        /// </summary>
        Temporary
    }
}
