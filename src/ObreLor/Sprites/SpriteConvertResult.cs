/*
 * Sprite conversion outcome codes, where OK is zero, the default.
 */
namespace ObreLor.Sprites
{
    public enum SpriteConvertResult
    {
        OK = 0,
        NotEnoughFreeSpaceProgram = 1,
        NotEnoughFreeSpaceUser = 2,
        NotEnoughFreeSpaceBoth = 3,
        Undefined = 4
    }
}
