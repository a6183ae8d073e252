/*
 * Contract for data that holds a settable AllCollision index.
 */
namespace ObreLor.UnitData
{
    public interface IUsesAllCollision
    {
        uint AllCollisionIndex { get; set; }
    }
}
