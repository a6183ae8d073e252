/*
 * Numbered error codes for projects, where a zero-initialized value reads as Unspecified.
 */
namespace ObreLor.Project
{
    public enum ProjectError
    {
        Unspecified = 0,
        InvalidGameType = 1,
        GameTypeMismatch = 2,
        ProgramLengthMismatch = 3,
        UserLengthMismatch = 4,
        RomAlreadyLoaded = 5
    }
}
