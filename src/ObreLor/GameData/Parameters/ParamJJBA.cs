/*
 * Returns fixed parameter sets for one game's stage sprites, sprites and sound, built from literal
 * ROM addresses and counts each time a method is called. The sprite set is a ParamSpriteJJ whose
 * lookup-table addresses and group count drive ParamSpriteJJ.GetSpriteGroupOffsets.
 */
using System.Collections.Generic;

using ObreLor.GameData.Parameters;


namespace ObreLor.GameData.Parameters
{
    static class ParamJJBA
    {
        public static ParamStageSprite GetStageSpriteParam()
        {
            ParamStageSprite paramStageDef = new ParamStageSprite();
            
            // Only the palette, stage definition and single StageTileDetailPointers values are
            // set. Platform and surface offsets stay zero with null pointer lists, so
            // ParamStageSprite.Load builds neither array and its getters return the defaults of 2
            // platforms and 8 surfaces per platform.
            paramStageDef = new ParamStageSprite()
            {
                PaletteCount = 26,
                StageTileDetailPointers = 0x6262EE0,
                StageDefOffset = 0x6262F48,
                StageDefCount = 26,
                OffsetPaletteData = 0x6FE6E5C              
            };
            return paramStageDef;
        }

        public static ParamSprite GetSpriteParam(GameSpec spec)
        {
            // With NumSpriteGroups at 68, GetSpriteGroupOffsets reads 66 groups from the ROM
            // pointer tables and fills the last 2 slots with its fixed exception groups.
            ParamSpriteJJ param = new ParamSpriteJJ(spec, 0, 0,
                0, 0,
                0, 0, false,
                8, false)
            {
                LookupAddresses = 0x69BF524,
                LookupBlockPtrRedir = 0x621B00E,
                SpriteGroupPtrs = 0x6271524,
                NumSpriteGroups = 68,
                PaletteRedirect = 0x621AFCC,
                NewSpriteStart = 0
            };

            return param;
        }

        public static ParamSound GetSoundParam()
        {

            ParamSound paramSound = new ParamSound();

            paramSound.RawSampleDataPointers = 0x675C000;
            paramSound.RawSampleCount = 823;
            paramSound.RawSampleHeaderPointers = 0x6758000;
            paramSound.RawSampleHeaderListAmount = 16;
            paramSound.SoundEffectCount = 2710;
            // Both region bounds are written in decimal, and the start equals 0x6760000.
            paramSound.SoundEffectRegion = 108396544;
            paramSound.SoundEffectRegionEnd = 108677346;
            paramSound.SoundEffectSampleMax = 16;
            // Two sound pointer addresses are listed for this game.
            paramSound.SoundPointers = new uint[] { 
                0x600182C,
                0x60031A8,
            };
            paramSound.SoundEffectRegionSize = 274283;
            paramSound.RawSampleHeaderPointersSize = 0x382E;
            paramSound.RawSampleDataPointersSize = 0x3000;
            return paramSound;
        }

        private static Dictionary<uint, int> GetStageDataLengths()
        {
            return null;                
        }

        private static Dictionary<uint, uint[]> GetStageDetailPointers()
        {
            return null;
        }

        
    }
}
