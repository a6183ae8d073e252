/*
 * Lists the four regions ROM data can belong to, with None last.
 */
namespace ObreLor.Data
{
    public enum RomDataRegion
    {
        Program,
        User,
        Temporary,
        None
    }
}
