namespace LorleRel.General
{
    /// <summary>
    /// Notification observer
    /// </summary>
    /// <param name="p">NotifyParams</param>
    public delegate void NotifyObserver(NotifyParams p);
}
