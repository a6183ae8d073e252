/*
 * Cancel direction codes: 0 is none, 1 to 9 are single directions, and 10 to 15 are named
 * combinations or exclusions.
 */
namespace ObreLor.UnitData
{
    public enum CancelDirection
    {
        None = 0,
        DF = 1,
        D = 2,
        DB = 3,
        F = 4,
        N = 5,
        B = 6,
        UF = 7,
        U = 8,
        UB = 9,
        NoDBDDF = 10,
        NoUBUUF = 11,
        ForN = 12,
        BorN = 13,
        BorF = 14,
        BForN = 15
    }
}
