/*
 * Two plain holders whose values are set once in their constructors and exposed read-only. TileDef
 * records a source offset in a data block, a destination offset in RAM and a length.
 * ImageConvertParams bundles what a batch of image conversions shares: the image sources, axis
 * values, flip flags, a callback that turns tile bytes into a uint offset, a result set, a
 * progress callback taking a string and an int, and optional shared BaseSpriteParams. The getters
 * hand out the same dictionary and arrays, so callers can fill DataHash and change array contents.
 */
using System;
using System.Collections.Generic;
using ObreLor.Forms.Processing;
using ObreLor.Controls;

namespace SpriteCreator
{
    public class TileDef
    {
        private uint realSource; //Set to the offset value in the data block
        private uint realDestination; //Set to offset value in RAM
        private int realLength;

        public uint RealSource { get { return realSource; } }
        public uint RealDestination { get { return realDestination; } }
        public int RealLength { get { return realLength; } }

        public TileDef(uint srcRealSource, uint srcRealDestination, int srcRealLength)
        {
            realSource = srcRealSource;
            realDestination = srcRealDestination;
            realLength = srcRealLength;
        }
    }

    /// <summary>
    /// Parameters needed for processing multiple sprites using external coordinates
    /// This should be created prior to processing all sprites
    /// </summary>
    public class ImageConvertParams
    {
        private string[] imageSource;
        private int xAxis, yAxis;
        private bool flipX, flipY;

        private BaseSpriteParams[] baseSpriteParams;
        /// <summary>
        /// Starts empty and is never replaced here; it is filled only through the DataHash getter,
        /// keyed by long.
        /// </summary>
        private Dictionary<long, byte[]> dataHash = new Dictionary<long, byte[]>();
        /// <summary>
        /// Same signature as the generateTileFunc that SpriteInfo calls to turn raw tile bytes into
        /// the offset its data blocks are keyed by.
        /// </summary>
        private Func<byte[], uint> generateTileDataFunc;
        private ProcessResultSet procResultSet;
        private Action<string, int> updateProcess;

        public string[] ImageSource { get { return imageSource; } }
        public int XAxis { get { return xAxis; } }
        public int YAxis { get { return yAxis; } }
        public bool FlipX { get { return flipX; } }
        public bool FlipY { get { return flipY; } }

        public BaseSpriteParams[] BaseSpriteParams { get { return baseSpriteParams; } }
        public Dictionary<long, byte[]> DataHash { get { return dataHash; } }
        public Func<byte[], uint> GenerateTileData { get { return generateTileDataFunc; } }
        public ProcessResultSet ProcResultSet { get { return procResultSet; } }
        public Action<string, int> UpdateProcess { get { return updateProcess; } }

        public ImageConvertParams(string[] srcImageSource, int srcXAxis, int srcYAxis, bool srcFlipX, bool srcFlipY, Func<byte[], uint> srcGenerateTileFunc
            , ProcessResultSet srcProc, Action<string, int> srcUpdateProcess, BaseSpriteParams[] srcBaseSpriteParams = null)
        {
            generateTileDataFunc = srcGenerateTileFunc;
            imageSource = srcImageSource;
            xAxis = srcXAxis;
            yAxis = srcYAxis;
            flipX = srcFlipX;
            flipY = srcFlipY;
            procResultSet = srcProc;
            updateProcess = srcUpdateProcess;
            baseSpriteParams = srcBaseSpriteParams;
        }
    }
}
