/*
 * Entity kinds, with None at zero as the default value.
 */
namespace ObreLor.UnitData
{
    public enum EntityType
    {
        None = 0,
        Primary = 1,
        Secondary = 2
    }
}
