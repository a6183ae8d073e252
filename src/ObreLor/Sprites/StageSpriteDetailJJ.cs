/*
 * Abstract StageSpriteDetail variant whose constructor forwards the spec, the address and true to
 * the base constructor.
 */
using ObreLor.GameData;

namespace ObreLor.Sprites
{
    public abstract class StageSpriteDetailJJ : StageSpriteDetail
    {

        public StageSpriteDetailJJ(GameSpec spec, uint address, int platformCount, int surfaceCount, int totalLength, uint[] pointers)
            : base(spec, address, true)
        {
            return;
        }
    }
}
