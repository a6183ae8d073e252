/*
 * Contract for JJ data that holds a settable sprite address.
 */
namespace ObreLor.UnitData
{
    public interface IUsesSpriteJJ
    {
        uint SpriteAddress { get; set; }
    }
}
