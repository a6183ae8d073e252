/*
 * Two cancel target modes, and Target at zero is the default value.
 */
namespace ObreLor.UnitData
{
    public enum CancelTarget
    {
        Target = 0,
        Any = 1
    }
}
