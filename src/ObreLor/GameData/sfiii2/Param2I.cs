/*
 * Builds one game's stage sprite, sprite and sound parameter sets from literal ROM addresses and
 * counts. The stage set has platform and surface offsets but no platform or surface pointer lists,
 * so ParamStageSprite.Load skips both arrays and the defaults apply. Its stage data and
 * detail-pointer dictionaries are empty rather than null.
 */
using System.Collections.Generic;
using ObreLor.GameData.Parameters;

namespace ObreLor.GameData.sfiii2
{
    public class Param2I
    {
        public static ParamStageSprite GetStageSpriteParam()
        {
            // The stage definition array starts 600 bytes after the tile detail offset. With 18
            // two-byte redirect entries, the secondary table at 0x6163310 fills exactly the 36
            // bytes before the primary table at 0x6163334. PaletteCount is left at 0.
            ParamStageSprite paramStageDef = new ParamStageSprite()
            {
                RedirectCount = 18,

                StageTileDetailOffset = 0x6162428,

                StageDefOffset = 0x6162428 + 600,

                StageDefCount = 18,
                StageTileDetailCount = 23,
                OffsetPaletteData = 0x6170A14,
                OffsetPaletteRedirectPrimary = 0x6163334,
                OffsetPaletteRedirectSecondary = 0x6163310,
                OffsetPlatformCount = 0x6161C64,
                OffsetSurfacePerPlatform = 0x619CF66,                
                StageDataLengths = new Dictionary<uint, int>(),
                EachStageDetailPointers = new Dictionary<uint, uint[]>(),
                StageTileDetailPoniters = new uint[] { 
                    0x609C028, /* Tiles */ 
                    0x60A3228, /* Tiles */
                    0x60A3ACC, /* Tiles */
                    
                },
                StageDetailPointers = new uint[] { 
                    0x60A1DE0, 
                    0x60A2430
                },
                PaletteRedirectPrimaryPointers = new uint[] { 
                    0x6085DCC,
                    0x6089550, 
                    0x609C03C, 
                    0x60A3238,
                    0x60A32A4,
                    0x60A3AD0,                
                }, 
                PaletteRedirectSecondaryPointers = new uint[] { 
                    0x6085DD0, 
                    0x6089554, 
                    0x609C044,                     
                    0x60A3240,          
                    0x60A32A8,
                    0x60A3AD8,
                }
            };
            return paramStageDef;
        }

        public static ParamSprite GetSpriteParam(GameSpec spec)
        {
            // These arguments match ParamNG except for the first, which is 0x6800000 here.
            ParamSpriteSF param = new ParamSpriteSF(spec, 
                0x6800000, 0x1000, 12, 8, 2, 4, true, 4)
            {
                NewSpriteStart = 0x8000
            };
            return param;
        }

        public static ParamSound GetSoundParam()
        {
            // The three size fields that the other sound factories set are left at their defaults
            // here.
            ParamSound paramSound = new ParamSound();
            paramSound.RawSampleDataPointers = 0x65271B0;
            paramSound.RawSampleCount = 560;
            paramSound.RawSampleHeaderPointers = 0x65294B0;
            paramSound.RawSampleHeaderListAmount = 16;
            paramSound.SoundEffectCount = 1280;
            paramSound.SoundEffectRegion = 106087060;
            paramSound.SoundEffectRegionEnd = 106356368;
            paramSound.SoundEffectSampleMax = 16;
            paramSound.SoundPointers = new uint[] { 0x6001010, 0x60F43A0, 0x60F4418, 0x60F46B0, };
            return paramSound;
        }
    }
}
