/*
 * Supplies fixed parameter sets for one game's ROM layout. Sprite parameters come back as a
 * ParamSpriteJJ whose per-entry layout arguments are zero and whose lookup, group and palette
 * addresses are set through an object initializer. Sound parameters are a ParamSound filled with
 * literal addresses, counts and sizes. Stage sprite parameters and both private stage tables
 * return null, so callers get nothing for stages.
 */
using System.Collections.Generic;

namespace ObreLor.GameData
{
    static class ParamJJBA
    {
        /// <summary>
        /// Always returns null, so any caller must handle a missing stage sprite parameter set.
        /// </summary>
        public static ParamStageSprite GetStageSpriteParam()
        {
            return null;
        }

        /// <summary>
        /// Builds a new instance on every call; the initializer runs after the constructor, so
        /// these values are the final ones.
        /// </summary>
        public static ParamSprite GetSpriteParam(GameSpec spec)
        {
            return new ParamSpriteJJ(spec, 0, 0, 0, 0, 0, 0, false, 8, false)
            {
                LookupAddresses = 0x69BF524,
                LookupBlockPtrRedir = 0x621B00E,
                SpriteGroupPtrs = 0x6271524,
                NumSpriteGroups = 68,
                PalletRedirect = 0x621AFCC,
                NewSpriteStart = 0,
            };
        }

        /// <summary>
        /// The three sizes at the end are separate literals and are not computed from the start and
        /// end addresses above.
        /// </summary>
        public static ParamSound GetSoundParam()
        {
            ParamSound res = new ParamSound();
            res.RawSampleDataPointers = 0x675C000;
            res.RawSampleCount = 0x337;
            res.RawSampleHeaderPointers = 0x6758000;
            res.RawSampleHeaderListAmount = 0x10;
            res.SoundEffectCount = 0xA96;
            res.SoundEffectRegion = 0x6760000;
            res.SoundEffectRegionEnd = 0x67A48E2;
            res.SoundEffectSampleMax = 0x10;
            res.SoundPointers = new uint[]{0x600182C, 0x60031A8};

            res.SoundEffectRegionSize = 0x42F6B;
            res.RawSampleHeaderPointersSize = 0x382E;
            res.RawSampleDataPointersSize = 0x3000;
            return res;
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
