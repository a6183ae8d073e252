using ObreLor.GameData;

namespace LorleRel.Forms.Support.DataControl
{
    /// <summary>
    /// Data control observer
    /// </summary>
    /// <param name="p">DataControlEventParams</param>
    public delegate void DataControlObserver(DataControlEventParams p);
}
