namespace LorleRel.User
{
    /// <summary>
    /// Data add or remove handler
    /// </summary>
    public delegate uint OnAddRemoveData(uint adderss, uint offset, int adjustment);

    /// <summary>
    /// Record move handler
    /// </summary>
    public delegate uint OnMoveRecord(uint address, int size, uint newAddress, uint[] pointerLocations);
}
