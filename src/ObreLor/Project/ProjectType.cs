/*
 * None is 2 here, so an uninitialized ProjectType reads as Project.
 */
namespace ObreLor.Project
{
    public enum ProjectType : int
    {
        Project = 0,
        Game = 1,
        None = 2        
    }
}
