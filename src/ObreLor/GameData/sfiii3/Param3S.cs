/*
 * Builds one game's stage sprite, sprite and sound parameter sets. It is the only factory shown
 * that gives both platform-count and surface-count pointer lists, so Load builds those arrays and
 * the getters read ROM values instead of defaults. It also supplies per-stage chunk lengths and
 * extra detail-pointer lists, both keyed by the address of a chunk.
 */
using System;
using System.Collections.Generic;

using ObreLor.GameData.Parameters;

namespace ObreLor.GameData.sfiii3
{
    static class Param3S
    {
        public static ParamStageSprite GetStageSpriteParam()
        {            
            ParamStageSprite paramStageDef = new ParamStageSprite();
            // There are 23 two-byte redirect entries, so the secondary table at 0x619DDD4 fills
            // exactly the 46 bytes before the primary table at 0x619DE02. StageTileDetailCount of
            // 35 gives a 35-entry platform array and a 105-entry surface array.
            paramStageDef = new ParamStageSprite()
            {
                RedirectCount = 23,
                PaletteCount = 46,
                StageTileDetailOffset = 0x619CBB4,
                StageDefOffset = 0x619D038,
                StageDefCount = 23,
                StageTileDetailCount = 35,
                OffsetPaletteData = 0x61B4754,
                OffsetPaletteRedirectPrimary = 0x619DE02,
                OffsetPaletteRedirectSecondary = 0x619DDD4,
                OffsetPlatformCount = 0x619C1F0,
                OffsetSurfacePerPlatform = 0x619CF66,
                StageDataLengths = GetStageDataLengths(),
                EachStageDetailPointers = GetStageDetailPointers(),                
                StageTileDetailPoniters = new uint[] { 
                    0x60BAE34, /* Tiles */
                },                
                StageDetailPointers = new uint[] { 
                    0x60BA000, 
                    0x60BA17C, 
                    0x60BA3B8
                },
                PaletteDataPointers = new uint[] {
                    0x60D4F48 
                },
                PaletteRedirectPrimaryPointers = new uint[] { 
                    0x6095EA8,
                    0x609A0C0, 
                    0x60BAE38
                }, 
                PaletteRedirectSecondaryPointers = new uint[] { 
                    0x6095EB0, 
                    0x609A0CC, 
                    0x60BB480
                }, 
                PlatformCountPointers = new uint[] { 
                    0x60BAE20
                },
                SurfacePerPlatformPointers = new uint[] { 
                    0x60BA180
                }
            };
            return paramStageDef;
        }

        public static ParamSprite GetSpriteParam(GameSpec spec)
        {
            // These arguments differ from the other SF factories in all but the first and last
            // positions.
            ParamSpriteSF param = new ParamSpriteSF(spec,
                0x6800000, 0x10000, 8, 4, 0, 2, false, 4)
            {
                NewSpriteStart = 0x8000
            };
            return param;
        }

        public static ParamSound GetSoundParam()
        {            
            // SoundEffectRegionSize equals the region end minus its start: 108863339 - 108589056 =
            // 274283. RawSampleDataPointersSize 0x3000 equals the 768 raw samples times 16.
            ParamSound paramSound = new ParamSound(){
                RawSampleDataPointers = 0x678C000,
                RawSampleCount = 768,
                RawSampleHeaderPointers = 0x6788000,
                RawSampleHeaderListAmount = 16,
                SoundEffectCount = 3251,
                SoundEffectRegion = 108589056 ,
                SoundEffectRegionEnd = 108863339,            
                SoundEffectSampleMax = 16,            
                SoundPointers = new uint[] { 0x6001010, 0x6133E2C, 0x6133EA4, 0x613413C, },
                SoundEffectRegionSize = 274283,            
                RawSampleHeaderPointersSize = 0x382E,
                RawSampleDataPointersSize = 0x3000
            };
            return paramSound;
        }

        /// <summary>
        /// Stage Definition and Stage Detail Lengths
        /// </summary>
        private static Dictionary<uint, int> GetStageDataLengths()
        {
            // The chunks listed are contiguous. For example, 0x6480BD4 plus 17408 (0x4400) gives
            // 0x6484FD4, and 0x6484FD4 plus 25600 (0x6400) gives 0x648B3D4, both of which are keys
            // here. There are 20 entries, and a repeated key would throw ArgumentException when
            // the method runs.
            return new Dictionary<uint, int> { 
                //Key the address of Stage Def Array - that is the chunk before it.
                //Value is the length of the chunk
                { 0x6480BD4, 17408 },
                { 0x64B0FD4, 17408 },
                { 0x6484FD4, 25600 },
                { 0x64C93D4, 29696 },
                { 0x64A87D4, 17408 },
                { 0x64B53D4, 17408 },
                { 0x64BDBD4, 17408 },
                { 0x648B3D4, 29696 },
                { 0x64C1FD4, 29696 },
                { 0x64A43D4, 17408 },
                { 0x64D07D4, 50176 },
                { 0x649FFD4, 17408 },
                { 0x64ACBD4, 17408 },
                { 0x64927D4, 19456 },
                { 0x649BBD4, 17408 },
                { 0x64973D4, 18432 },
                { 0x64B97D4, 17408 },
                { 0x64DCBD4, 17408 },
                { 0x64E0FD4, 17408 },
                { 0x64E53D4, 21504 } 
            };
        }

        private static Dictionary<uint, uint[]> GetStageDetailPointers()
        {
            // Each of the six keys is also a key in GetStageDataLengths. The stage at 0x64D07D4 is
            // the only one with two detail pointers, and Add throws on a repeated key.
            Dictionary<uint, uint[]> detailPointers = new Dictionary<uint, uint[]>();
            detailPointers.Add(0x64C93D4, new uint[] { 0x60DDCD0 });
            detailPointers.Add(0x64D07D4, new uint[] { 0x60B1270, 0x60E5568 });            
            detailPointers.Add(0x64B0FD4, new uint[] { 0x60B28DC });
            detailPointers.Add(0x648B3D4, new uint[] { 0x610D220 });
            detailPointers.Add(0x64C1FD4, new uint[] { 0x60EBB88 });            
            detailPointers.Add(0x64DCBD4, new uint[] { 0x60F16DC });
            return detailPointers;
        }   
    }
}
