/*
 * Contract for JJ data that exposes a settable jump address.
 */
namespace ObreLor.UnitData
{
    public interface IContainsJumpJJ
    {
        uint JumpAddress { get; set; }
    }
}
