/*
 * Passes every constructor argument to ParamSprite unchanged and overrides only the header
 * factory. GetSpriteGroupOffsets is not overridden here, so it still throws.
 */
using ObreLor.Sprites;

namespace ObreLor.GameData
{
    public class ParamSpriteSF : ParamSprite
    {
        public ParamSpriteSF(GameSpec srcSpec, uint region, int max, int srcIndexSize, uint addressOffset, uint srcXAxisOffs, uint srcYAxisOffs, bool srcConfirmAddressCorrect, int newUnknownDataCount, bool srcUsesLookup = true)
            : base(srcSpec, region, max, srcIndexSize, addressOffset, srcXAxisOffs, srcYAxisOffs, srcConfirmAddressCorrect, newUnknownDataCount, srcUsesLookup)
        { }

        public override INSpriteDefHeader GetSpriteDefHeader()
        {
            // Returns a new header object on each call.
            return new NSpriteDefHeaderSF();
        }
    }
}
