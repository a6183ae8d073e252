/*
 * Marks space as unused or allocated, and groups it as program, user or temporary.
 */
namespace ObreLor.Records
{
    public enum SourceSpace
    {
        Unused = 0,
        Allocated = 1
    }

    public enum SpaceGroupType
    {
        Program = 0,
        User = 1,
        Temporary = 2
    }
}
