/*
 * Holds one game's stage-sprite ROM layout: offsets, counts and pointer lists set by per-game
 * factory methods. Load(spec) turns these into recordable arrays and sprite maps. The stage
 * palette getters and setter pass a stage index through a redirect array, and optionally through a
 * redirect map, into PaletteMap or RecordablePaletteMap; both maps are public fields assigned by
 * other code. Load must run before the instance methods, because they use the game spec and the
 * arrays it creates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using ObreLor.Data;
using ObreLor.Sprites;

namespace ObreLor.GameData.Parameters
{
    public class ParamStageSprite
    {
        /// <summary>
        /// These defaults are returned when Load did not build the platform-count or surface-count
        /// arrays.
        /// </summary>
        private const int defaultPlatformCount = 2;

        private const int defaulutSurfaceCount = 8;

        /// <summary>
        /// This is the number of 2-byte entries read into each of the primary and secondary palette
        /// redirect arrays.
        /// </summary>
        public int RedirectCount;

        /// <summary>
        /// When a map is set, a value read from the matching redirect array is used as a key, and
        /// the map's value is the PaletteMap index. When the map is null, the redirect value is
        /// used directly.
        /// </summary>
        public Dictionary<int, int> PaletteRedirectMapPrimary;
        public Dictionary<int, int> PaletteRedirectMapSecondary;
        
        public uint StageTileDetailOffset;
                
        /// <summary>
        /// This is the number of entries in the platform-count array. The surface array holds three
        /// times as many.
        /// </summary>
        public int StageTileDetailCount;

        public uint StageDefOffset;

        public int StageDefCount;

        public int PaletteCount;

        public uint OffsetPaletteData;

        public uint OffsetPaletteRedirectPrimary;

        public uint OffsetPaletteRedirectSecondary;

        public uint OffsetPlatformCount;

        public uint OffsetSurfacePerPlatform;

        public uint[] StageTileDetailPoniters;

        public uint[] StageDetailPointers;

        public uint[] PaletteDataPointers;

        public uint[] PaletteRedirectPrimaryPointers;

        public uint[] PaletteRedirectSecondaryPointers;

        public uint[] PlatformCountPointers;

        public uint[] SurfacePerPlatformPointers;

        public StageSpriteDetailMap SpriteDetailMap;

        public StageSpriteTileMap SpriteTileMap;

        public PaletteMap PaletteMap;
        
        public RecordablePaletteMap RecordablePaletteMap;

        /// <summary>
        /// Set by Load and used by GetStageSprite and GetStageSpritePalettes.
        /// </summary>
        private GameSpec gameSpec;

        /// <summary>
        /// Word indices for Primary Stage Palettes. Use to set Palette with RecordablePaletteMap/PaletteMapSF.
        /// Redirect maps may be better depending on the game
        /// </summary>
        public RecordableArray PaletteRedirectPrimary;

        /// <summary>
        /// Word indices for Secondary Stage Palettes. Use to set Palette with RecordablePaletteMap/PaletteMapSF.
        /// Redirect maps may be better depending on the game      
        /// </summary>
        public RecordableArray PaletteRedirectSecondary;

        private RecordableArray surfaceCount;

        private RecordableArray platformCount;

        public void Load(GameSpec spec)
        {
            gameSpec = spec;
            // Both redirect arrays use a width of 2, which matches the 16-bit reads that
            // GetStageSpritePalettes makes from the primary redirect table.
            PaletteRedirectPrimary = new RecordableArray(spec, OffsetPaletteRedirectPrimary, 2, RedirectCount, PaletteRedirectPrimaryPointers);
            PaletteRedirectSecondary = new RecordableArray(spec, OffsetPaletteRedirectSecondary, 2, RedirectCount, PaletteRedirectSecondaryPointers);
            

            // The platform array is built only when a pointer list exists and the offset is
            // nonzero. Otherwise the field stays null and GetPlatformCount returns 2.
            if (PlatformCountPointers != null && OffsetPlatformCount != 0)
            {                
                platformCount = new RecordableArray(spec, OffsetPlatformCount, 2, StageTileDetailCount, PlatformCountPointers);
            }
            

            if (SurfacePerPlatformPointers != null && OffsetSurfacePerPlatform != 0)
            {
                // Three entries are stored per stage tile detail. GetSurfacePerPlatform reads only
                // every third one, so index 4 reads entry 12.
                surfaceCount = new RecordableArray(spec, OffsetSurfacePerPlatform, 2, StageTileDetailCount * 3, SurfacePerPlatformPointers);
            }

            SpriteDetailMap = StageSpriteDetailMap.GetRecordable(spec, StageDefOffset, StageDefCount);
            // The tile map is also sized by StageDefCount.
            SpriteTileMap = StageSpriteTileMap.GetRecordable(spec, StageTileDetailOffset, StageDefCount);

             // Grabs full palette data.
            spec.LoadStagePaletteMap(); 
        }

        /// <summary>
        /// RecordablePaletteMap must be set even when the redirect-map path writes through
        /// PaletteMap instead. Only the primary palette is written. If a redirect value is missing
        /// from PaletteRedirectMapPrimary, the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        public void SetStagePalette(int index, GamePalette palette)
        {            
            if (RecordablePaletteMap == null) 
            {
                throw new Exception("RecordablePaletteMap is null");
            }

            if(PaletteRedirectMapPrimary != null)
            {
                PaletteMap.SetPalette(PaletteRedirectMapPrimary[(int)PaletteRedirectPrimary.GetValue(index)], palette);
            }
            else
            {
                RecordablePaletteMap.SetPalette(0,(int)PaletteRedirectPrimary.GetValue(index), palette);
            }
        }        

        /// <summary>
        /// For example, a primary redirect value of 5 with the map {5→9} returns palette 9. With no
        /// map it returns palette 5.
        /// </summary>
        public GamePalette GetStagePalette(int stageIndex)
        {            
            if(PaletteRedirectMapPrimary != null)
            {
                return PaletteMap.GetGamePalette(PaletteRedirectMapPrimary[(int)PaletteRedirectPrimary.GetValue(stageIndex)]);
            }

            return PaletteMap.GetGamePalette((int)PaletteRedirectPrimary.GetValue(stageIndex));
        }

        /// <summary>
        /// This works like GetStagePalette but uses the secondary redirect array and map.
        /// </summary>
        public GamePalette GetStagePaletteDark(int stageIndex)
        {
            if (PaletteRedirectMapSecondary != null)
            {
                return PaletteMap.GetGamePalette(PaletteRedirectMapSecondary[(int)PaletteRedirectSecondary.GetValue(stageIndex)]);
            }

            return PaletteMap.GetGamePalette((int)PaletteRedirectSecondary.GetValue(stageIndex));
        }

        public StageSprite GetStageSprite(int index)
        {
            return new StageSprite(gameSpec, SpriteTileMap.GetStageSpriteDef(index), 
                SpriteDetailMap.GetStageSpriteDetail(index));
        }

        /// <summary>
        /// The primary redirect word is read straight from ROM data, and palette sets are 12 bytes
        /// apart. A redirect word of 3 therefore reads from OffsetPaletteData + 36.
        /// </summary>
        public Color[][] GetStageSpritePalettes(int index)
        {
            int paletteIndex = gameSpec.Data.Get16(OffsetPaletteRedirectPrimary, index * 2);
            return PaletteService.GetPalettesFromRom(gameSpec, OffsetPaletteData + (uint)(paletteIndex * 12));
        }             

        public int GetSurfacePerPlatform(int index)
        {
            if (surfaceCount == null)
                return defaulutSurfaceCount;

            return (int)surfaceCount.GetValue(index * 3);
        }

        /// <summary>
        /// Get platform amount
        /// </summary>
        public int GetPlatformCount(int index)
        {
            if (platformCount == null)
                return defaultPlatformCount;

            return (int)platformCount.GetValue(index);
        }

        /// <summary>
        /// For the JOJO series the length is doubled, incremented and masked to 21 bits. For
        /// example, 0x1000 becomes 0x2001, while 0x100000 wraps to 0x000001. Other series get the
        /// length back unchanged.
        /// </summary>
        public static uint FixStageTileLength(GameSpec spec, uint srcLength)
        {
            if (spec.Series == GameSeries.JOJO)
            {
                return (((srcLength << 1) + 1) & 0x1FFFFF);
            }
            return srcLength;
        }

        /// <summary>
        /// Spec dependant data
        /// </summary>
        public Dictionary<uint, int> StageDataLengths;

        /// <summary>
        /// Spec dependant data
        /// </summary>
        public Dictionary<uint, uint[]> EachStageDetailPointers;

        /// <summary>
        /// This is a single address, separate from the StageTileDetailPoniters array, and ParamJJBA
        /// sets it.
        /// </summary>
        public uint StageTileDetailPointers;
    }
}
