/*
 * Parameter factory for one game. It supplies no stage sprite parameters, an SF sprite parameter
 * set and a sound parameter set, all built from literal values.
 */
using ObreLor.GameData.Parameters;

namespace ObreLor.GameData.sfiii
{
    public static class ParamNG
    {
        public static ParamStageSprite GetStageSpriteParam()
        {            
            // A null result means no stage sprite parameters are available, so callers must check
            // for it before use.
            return null;
        }

        public static ParamSprite GetSpriteParam(GameSpec spec)
        {
            // These values match the sprite parameters of the other SF factories except for the
            // first argument, and NewSpriteStart is set to 0x8000.
            ParamSpriteSF param = new ParamSpriteSF(spec, 
                0x6500000, 0x1000, 12, 8, 2, 4, true, 4)
            {
                NewSpriteStart = 0x8000
            };

            return param;
        }

        public static ParamSound GetSoundParam()
        {
            ParamSound paramSound = new ParamSound();
            paramSound.RawSampleCount = 373;
            // The raw sample and sound effect addresses are written in decimal, unlike the hex
            // sound pointers below.
            paramSound.RawSampleDataPointers = 104344060;
            paramSound.RawSampleHeaderPointers = 104350028;
            paramSound.RawSampleHeaderListAmount = 16;
            paramSound.SoundEffectCount = 1075;
            paramSound.SoundEffectRegion = 104359364 ;
            paramSound.SoundEffectRegionEnd = 104576074;            
            paramSound.SoundEffectSampleMax = 16;            
            // Four sound pointer addresses are listed.
            paramSound.SoundPointers = new uint[] { 0x6001010, 0x63C79BC, 0x63C7A34, 0x63C7CCC, };
            paramSound.SoundEffectRegionSize = 216710;            
            paramSound.RawSampleHeaderPointersSize = 11748;
            paramSound.RawSampleDataPointersSize = 5968;
            return paramSound;
        }
    }
}
