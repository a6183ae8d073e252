/*
 * Internal function classifications in which Null and None are distinct members, 0 and 1.
 */
namespace ObreLor.UnitData
{
    enum FunctionType
    {
        Null = 0,
        None = 1,
        Unknown = 2,
        Basic = 3,
        FullReference = 4,
        DataReference = 5,
        ThrowReference = 6
    }
}
