/*
 * Builds the tile groups for one sprite and the data blocks they point at, then packages them
 * through GetRomInfo. The constructor fixes one of two modes. In point mode, tile data for a grid
 * of active tile points is keyed by x then y, and ungrouped tiles are packed greedily into
 * rectangles of 1, 2 or 4 tiles per side. In base mode, a shared BaseSpriteParams layout is used
 * and data is keyed by group index. CreateGroupFromBase, CreateGroup and CompleteSprite fill group
 * slots, and they share dataBlockMap and the running currDestination, so an already seen offset
 * reuses its block and takes no new space. The simulated fields let callers count the groups a
 * layout would need without touching the real state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.GameData;
using System.Drawing;

namespace SpriteCreator
{
    public class SpriteInfo
    {
        private List<TileGroup> tileGroups = new List<TileGroup>();
        private Point[] activePts;
        /// <summary>
        /// Nested maps keyed by tile x, then tile y. In point mode groupedTiles marks tiles already
        /// packed into a group, activeTiles holds only the active points, and tileData holds each
        /// tile's bytes until CreateGroup consumes them. In base mode tileData is keyed by group
        /// index with a single y key of 0.
        /// </summary>
        private Dictionary<int, Dictionary<int, bool>> groupedTiles = new Dictionary<int, Dictionary<int, bool>>();
        private Dictionary<int, Dictionary<int, bool>> activeTiles = new Dictionary<int, Dictionary<int, bool>>();
        private Dictionary<int, Dictionary<int, byte[]>> tileData = new Dictionary<int, Dictionary<int, byte[]>>();
        private int numTilesX, numTilesY;
        private int xOffset, yOffset;
        /// <summary>
        /// Running destination for the next new data block. It only grows: by the block size when a
        /// new offset or data index is first seen, or by 256 per tile for greedily packed groups.
        /// </summary>
        private uint currDestination;
        /// <summary>
        /// One block per source offset, so groups that share data share the same TileDataBlock
        /// object and destination.
        /// </summary>
        private Dictionary<uint, TileDataBlock> dataBlockMap = new Dictionary<uint, TileDataBlock>();

        /// <summary>
        /// Copies of the grouping state used by CompleteUngroupedSimulated, so trial layouts never
        /// mark real tiles as grouped.
        /// </summary>
        private List<TileGroup> tileGroupsSim = new List<TileGroup>();
        private Dictionary<int, Dictionary<int, bool>> groupedTilesSim = new Dictionary<int, Dictionary<int, bool>>();

        private int indexInBatch;
        public bool CapturedPixel, UncapturedPixel;

        private BaseSpriteParams baseSpriteParams;
        /// <summary>
        /// Per slot: Item1 is the index of the tile data the slot uses, Item2 the offset within
        /// that data, and Item3 and Item4 the flip flags copied onto the group. Slots that share
        /// Item1 share one data block.
        /// </summary>
        private Tuple<int, uint, bool, bool>[] destinationMap;

        public int NumTileGroups { get { return tileGroups.Count; } }

        public int NumTilesOccupied
        {
            get
            {
                int cnt = 0;
                // Sums width times height over all groups; a 2×4 group and a 1×1 group give 9.
                tileGroups.ForEach(x => cnt += x.Width * x.Height);
                return cnt;
            }
        }

        public int NumTilesX { get { return numTilesX; } }
        public int NumTilesY { get { return numTilesY; } }

        public int TileCount { get { return activePts.Length; } }
        /// <summary>
        /// Two bytes per active point, so 10 points give 20. This only works in point mode, since
        /// activePts stays unset in base mode.
        /// </summary>
        public int CRamSize { get { return activePts.Length * 2; } }

        public int NumTileGroupsSim { get { return tileGroupsSim.Count; } }
        public int NumTilesOccupiedSim
        {
            get
            {
                int cnt = 0;
                tileGroupsSim.ForEach(x => cnt += x.Width * x.Height);
                return cnt;
            }
        }

        public BaseSpriteParams BaseSpriteParams { get { return baseSpriteParams; } }

        public Tuple<int, uint, bool, bool>[] DestinationMap { get { return destinationMap; } }

        public SpriteInfo(int index, Point[] srcActiveTiles, int srcNumTilesX, int srcNumTilesY, int srcXOffset, int srcYOffset, Tuple<int, uint, bool, bool>[] srcDestinationMap
            , bool srcCapturedPixel, bool srcUncapturedPixel)
        {
            indexInBatch = index;
            xOffset = srcXOffset;
            yOffset = srcYOffset;
            numTilesX = srcNumTilesX;
            numTilesY = srcNumTilesY;
            activePts = srcActiveTiles;
            destinationMap = srcDestinationMap;
            // Reserves one null slot per active point. CreateGroup and CompleteSprite fill slots
            // by the same index, and CompleteSprite treats any slot still null as unfilled.
            tileGroups.AddRange(new TileGroup[srcActiveTiles.Length]);
            CapturedPixel = srcCapturedPixel;
            UncapturedPixel = srcUncapturedPixel;

            // Duplicate points overwrite the same entries, so each coordinate appears once in the
            // maps even though tileGroups got a slot for every array element.
            for (int i = 0; i < srcActiveTiles.Length; i++)
            {
                if(!groupedTiles.ContainsKey(srcActiveTiles[i].X))
                {
                    groupedTiles[srcActiveTiles[i].X] = new Dictionary<int, bool>();
                }
                groupedTiles[srcActiveTiles[i].X][srcActiveTiles[i].Y] = false;
                if (!activeTiles.ContainsKey(srcActiveTiles[i].X))
                {
                    activeTiles[srcActiveTiles[i].X] = new Dictionary<int, bool>();
                }
                activeTiles[srcActiveTiles[i].X][srcActiveTiles[i].Y] = true;

                //Create Data map
                if (!tileData.ContainsKey(srcActiveTiles[i].X))
                {
                    tileData[srcActiveTiles[i].X] = new Dictionary<int, byte[]>();
                }
                tileData[srcActiveTiles[i].X][srcActiveTiles[i].Y] = null;
            }
        }
       
        public SpriteInfo(int index, int srcXOffset, int srcYOffset, BaseSpriteParams srcBaseParams, Tuple<int, uint, bool, bool>[] srcDestinationMap, bool capturedPixel, bool uncapturedPixel)
        {
            indexInBatch = index;
            xOffset = srcXOffset;
            yOffset = srcYOffset;
            baseSpriteParams = srcBaseParams;
            // One null slot per base group. tileData gets matching keys from 0 to count-1, each
            // with a single y entry of 0, so SetData and CompleteSprite can address data by group
            // index.
            tileGroups.AddRange(new TileGroup[srcBaseParams.TileGroupCount]);
            destinationMap = srcDestinationMap;
            CapturedPixel = capturedPixel;
            UncapturedPixel = uncapturedPixel;
            for (int i = 0; i < srcBaseParams.TileGroupCount; i++)
            {
                tileData[i] = new Dictionary<int, byte[]>();
                tileData[i][0] = null;
            }
        }

        public void SetData(int index, byte[] data)
        {
            // A null or empty point list selects base mode. Here index is a slot, and its data is
            // stored under that slot's data index from destinationMap, so slots sharing a data
            // index overwrite one entry.
            if (activePts == null || activePts.Length == 0)
            {
                if (baseSpriteParams == null)
                {
                    throw new ArgumentException("Base Params cannot be null here");
                }
                tileData[destinationMap[index].Item1][0] = data;
                return;
            }
            // Point mode must not also carry base params, because the two modes key tileData
            // differently.
            if (baseSpriteParams != null)
            {
                throw new Exception("Base Params set, but activePts are used");
            }
            tileData[activePts[index].X][activePts[index].Y] = data;
        }

        private void AddTileData(int index, byte[] srcTileData)
        {
            tileData[activePts[index].X][activePts[index].Y] = srcTileData;
        }

        /// <summary>
        /// Uses the dictionary indexer, so asking about a coordinate that is not an active point
        /// throws KeyNotFoundException; ProduceTileGroup checks IsActive first and short-circuits.
        /// </summary>
        private bool IsGrouped(int tileX, int tileY, bool simulated)
        {
            if(simulated)
            {
                return groupedTilesSim[tileX][tileY];
            }
            return groupedTiles[tileX][tileY];
        }

        private bool HasData(int tileX, int tileY)
        {
            return tileData[tileX][tileY] != null;
        }

        private bool IsActive(int tileX, int tileY)
        {
            if(!activeTiles.ContainsKey(tileX))
            {
                return false;
            }
            return activeTiles[tileX].ContainsKey(tileY);
        }

        /// <summary>
        /// Flagging the same tile twice throws, which stops two groups from covering one tile.
        /// </summary>
        private void FlagGrouped(int tileX, int tileY, bool simulated = false)
        {
            if (IsGrouped(tileX, tileY, simulated))
            {
                throw new InvalidOperationException(string.Format("Tile at {0} , {1} is already grouped", tileX, tileY));
            }
            if (simulated)
            {
                groupedTilesSim[tileX][tileY] = true;
                return;
            }
            groupedTiles[tileX][tileY] = true;
        }

        /// <summary>
        /// Fills the base-layout slot groupNum: its position comes from the shared layout, its data
        /// block is keyed by tileOffset, and its offset and flips come from destinationMap.
        /// </summary>
        public void CreateGroupFromBase(int groupNum, uint tileOffset, int size, int compressedSize)
        {
            var newTileGroup = baseSpriteParams.GenerateTileGroup(groupNum);
            // Must be read before GetDataBlock inserts the key; read afterwards it would always be
            // true, and currDestination would never advance.
            var existing = dataBlockMap.ContainsKey(tileOffset);
            newTileGroup.DataBlock = GetDataBlock(tileOffset, (uint)size);
            newTileGroup.OffsetInData = DestinationMap[groupNum].Item2;
            newTileGroup.FlipX = DestinationMap[groupNum].Item3;
            newTileGroup.FlipY = DestinationMap[groupNum].Item4;
            currDestination += (uint)(existing ? 0 : size);
            tileGroups[groupNum] = newTileGroup;
        }

        //Create group from a point that contains only compressed data
        public void CreateGroup(int index, uint tileOffset, int size)
        {
            int tileX = activePts[index].X;
            int tileY = activePts[index].Y;

            // Read before GetDataBlock inserts the key, as in CreateGroupFromBase, so only the
            // first use of an offset grows currDestination.
            var existing = dataBlockMap.ContainsKey(tileOffset);

            // Builds a 1×1 group at the tile's pixel position minus the sprite offset; tile (2,1)
            // with offsets 8,8 gives (24,8).
            TileGroup newGroup = new TileGroup(tileX * 16 - xOffset , tileY * 16 - yOffset, 1, 1, 0, 0);
            newGroup.DataBlock = GetDataBlock(tileOffset, (uint)size);
            newGroup.OffsetInData = DestinationMap[index].Item2;
            newGroup.FlipX = DestinationMap[index].Item3;
            newGroup.FlipY = DestinationMap[index].Item4;
            tileGroups[index] = newGroup;
            currDestination += (uint)(existing ? 0 : size);
        }

        /// <summary>
        /// Returns the count of simulated groups. dataIndex marks that tile as already grouped
        /// first, to see how the layout changes without it. tileGroupsSim is cleared first unless
        /// clear is false, in which case repeated calls add to the count.
        /// </summary>
        public int CompleteUngroupedSimulated(bool clear = true, int dataIndex = -1)
        {
            if (clear)
            {
                tileGroupsSim.Clear();
            }
            // groupedTilesSim is rebuilt from the real map on every call, so earlier simulated
            // flags never carry over, even when clear is false.
            var keys = groupedTiles.Keys.ToList();
            for(int x = 0; x < groupedTiles.Count; x++)
            {
                var xkey = keys[x];
                groupedTilesSim[xkey] = new Dictionary<int, bool>();
                var ykeys = groupedTiles[xkey].Keys.ToList();
                for (int y = 0; y < ykeys.Count; y++)
                {
                    var ykey = ykeys[y];
                    groupedTilesSim[xkey][ykey] = groupedTiles[xkey][ykey];
                }
            }
            //Point assumed to be ungrouped will be flag for grouping
            if(dataIndex != -1)
            {
                var pt = activePts[dataIndex];
                groupedTilesSim[pt.X][pt.Y] = true;
            }
            

            // Walks the points in array order. Each ungrouped point starts a greedy group that
            // flags its tiles, so later points inside that group are skipped.
            for (int i = 0; i < activePts.Length; i++)
            {
                if (!IsGrouped(activePts[i].X, activePts[i].Y, true))
                {
                    tileGroupsSim.Add(ProduceTileGroup(activePts[i].X, activePts[i].Y, null, null, true));
                }
            }
            return tileGroupsSim.Count;
        }

        public void CompleteUngrouped(Func<byte[], byte[]> srcFunction, Func<byte[], uint> generateTileFunc)
        {
            // Real counterpart of the simulation. It packs every still-ungrouped active point,
            // consumes the tiles' data, and appends the new groups after the preassigned slots in
            // tileGroups.
            for (int i = 0; i < activePts.Length; i++)
            {
                if (!IsGrouped(activePts[i].X, activePts[i].Y, false))
                {
                    tileGroups.Add(ProduceTileGroup(activePts[i].X, activePts[i].Y, srcFunction, generateTileFunc));
                }
            }
        }

        public void CompleteSprite(Func<byte[], Dictionary<UInt16, byte>, bool, byte[]> srcFunction, Func<byte[], uint> generateTileFunc)
        {
            // Caches each data index's destination and size, so generateTileFunc runs once per
            // distinct data even when several slots share it.
            Dictionary<int, Tuple<uint, int>> sourceDestMap = new Dictionary<int, Tuple<uint, int>>();
            for(int i = 0; i < tileGroups.Count; i++)
            {
                // Only slots still left null by CreateGroup or CreateGroupFromBase are filled
                // here.
                if(tileGroups[i] == null)
                {
                    TileGroup newGroup = null;
                    if(this.BaseSpriteParams != null)
                    {
                        newGroup = this.BaseSpriteParams.GenerateTileGroup(i);
                    }
                    else
                    {
                        newGroup = new TileGroup(activePts[i].X * 16 - xOffset, activePts[i].Y * 16 - yOffset, 1, 1, 0, 0);
                    }
                    int tileDataIndex = destinationMap[i].Item1;
                    uint destination = 0;
                    int size = 0;
                    bool newData = false;
                    // Example: slots 0 and 1 both use data index 0 with 128 bytes, and
                    // currDestination is 0. Slot 0 calls generateTileFunc, gets a new block with
                    // destination 0 and moves currDestination to 128. Slot 1 reuses the cached
                    // result, gets the same block and adds nothing.
                    if (!sourceDestMap.ContainsKey(tileDataIndex))
                    {
                        byte[] rawData = null;
                        if (this.BaseSpriteParams != null)
                        {
                            rawData = tileData[tileDataIndex][0];
                        }
                        else
                        {
                            // In point mode the data index names an active point, and that point's
                            // bytes are used.
                            rawData = tileData[activePts[tileDataIndex].X][activePts[tileDataIndex].Y];
                        }
                        destination = generateTileFunc(rawData);
                        size = rawData.Length;
                        sourceDestMap[tileDataIndex] = new Tuple<uint, int>(destination, size);
                        newData = true;
                    }
                    else
                    {
                        destination = sourceDestMap[tileDataIndex].Item1;
                        size = sourceDestMap[tileDataIndex].Item2;
                    }
                    newGroup.DataBlock = GetDataBlock(destination, (uint)size);
                    newGroup.OffsetInData = destinationMap[i].Item2;
                    newGroup.FlipX = destinationMap[i].Item3;
                    newGroup.FlipY = destinationMap[i].Item4;
                    // Advanced after GetDataBlock, so the new block is placed at the old value.
                    if (newData)
                    {
                        currDestination += (uint)size;
                    }
                    tileGroups[i] = newGroup;
                }
            }
        }

        /// <summary>
        /// Greedily grows a rectangle from (x,y) rightward and downward, capped at 4 tiles each way
        /// and at the grid edge. The first row sets the width to its run of active, ungrouped
        /// tiles. Later rows are accepted only at exactly that width, and the scan stops at the
        /// first row that differs.
        /// </summary>
        private TileGroup ProduceTileGroup(int x, int y, Func<byte[], byte[]> srcFunction, Func<byte[], uint> generateTileFunc, bool isSimulation = false)
        {
            // Exclusive bounds: numTilesX 3 with x 0 gives xMax 3, and numTilesX 10 with x 2 gives
            // 6.
            int xMax = (numTilesX - x) > 4 ? x + 4 : numTilesX;
            int yMax = (numTilesY - y) > 4 ? y + 4 : numTilesY;
            int targetWidth = 4;
            int currWidth = 0;
            int targetHeight = 4;
            int currHeight = 0;
            int currY = y;
            int currX = x;

            for(; currY < yMax; currY++)
            {
                currWidth = 0;
                for(currX = x; currX < xMax; currX++)
                {
                    if(!IsActive(currX, currY) || IsGrouped(currX, currY, isSimulation))
                    {
                        break;
                    }
                    currWidth++;
                }
                // The row's first tile is unavailable, so no more rows can join.
                if(currX == x)
                {
                    break;
                }
                // A shorter first row narrows the target width; a shorter or longer later row ends
                // the rectangle.
                if(currWidth < targetWidth)
                {
                    if(currHeight != 0)
                    {
                        break;
                    }
                    targetWidth = currWidth;
                    currHeight++;
                }
                else if(currWidth == targetWidth)
                {
                    currHeight++;
                }
                else
                {
                    break;
                }
            }
            targetHeight = currHeight;
            // Sizes of 3 are cut to 2, leaving only 1, 2 or 4 per side. Example: a fully active
            // 3×5 grid scanned from (0,0) takes rows 0 to 3 at width 3, giving 3×4, which becomes
            // 2×4.
            if(targetWidth == 3)
            {
                targetWidth = 2;
            }
            if(targetHeight == 3)
            {
                targetHeight = 2;
            }
            return isSimulation ? CreateGroupSimulated(x, y, targetWidth, targetHeight) : CreateGroup(x, y, targetWidth, targetHeight, srcFunction, generateTileFunc);
        }

        private TileGroup CreateGroupSimulated(int tileX, int tileY, int width, int height)
        {
            // Flags the same tiles in the same order as CreateGroup, but only in the simulated map
            // and without touching tile data.
            for (int currWidth = width - 1; currWidth >= 0; currWidth--)
            {
                for (int currHeight = 0; currHeight < height; currHeight++)
                {
                    FlagGrouped(tileX + currWidth, tileY + currHeight, true);
                }
            }
            return new TileGroup(tileX * 16, tileY * 16, width, height, xOffset, yOffset);
        }

        private TileGroup CreateGroup(int tileX, int tileY, int width, int height, Func<byte[], byte[]> srcFunction, Func<byte[], uint> generateTileFunc)
        {
            List<byte> tileDataList = new List<byte>();
            // Tile bytes are joined column by column from the rightmost column, each column top to
            // bottom. A 2×2 group at (0,0) yields tiles (1,0), (1,1), (0,0), (0,1) in that order.
            for (int currWidth = width - 1; currWidth >= 0; currWidth--)
            {
                for (int currHeight = 0; currHeight < height; currHeight++)
                {
                    FlagGrouped(tileX + currWidth, tileY + currHeight);
                    tileDataList.AddRange(tileData[tileX + currWidth][tileY + currHeight]);
                    // Cleared once consumed, so the tile's bytes are not reused by another group.
                    tileData[tileX + currWidth][tileY + currHeight] = null;
                }
            }
            // Reserves 256 per tile, so a 2×2 group takes 1024, whatever length srcFunction
            // returns.
            uint newSrc = (uint)(width * height * 16 * 16);
            // Pixel position and sprite offsets are passed separately here, whereas the 1×1 groups
            // elsewhere subtract the offset and pass zeros.
            TileGroup newTileGroup = new TileGroup(tileX * 16, tileY * 16, width, height, xOffset, yOffset);
            var newTiles = srcFunction(tileDataList.ToArray());
            // The block's destination is currDestination before the advance below.
            newTileGroup.DataBlock = new TileDataBlock(generateTileFunc(newTiles), (uint)newTiles.Length, currDestination);
            currDestination += newSrc;
            return newTileGroup;
        }

        public SpriteRomInfo GetRomInfo(GameSpec spec)
        {
            // Base mode takes its counts from the shared layout; point mode derives them from the
            // number of active points.
            if(this.BaseSpriteParams != null)
            {
                return new SpriteRomInfo(spec, indexInBatch, tileGroups.ToArray(), baseSpriteParams.TileDataCount, baseSpriteParams.CRamSize);
            }
            return new SpriteRomInfo(spec, indexInBatch, tileGroups.ToArray(), TileCount, CRamSize);
        }

        /// <summary>
        /// Creates a block only for an unseen offset, stamping it with the current currDestination;
        /// callers advance currDestination themselves. Example: offset A of 128 bytes lands at 0
        /// and the caller moves currDestination to 128, A again returns the same block, and offset
        /// B then lands at 128.
        /// </summary>
        private TileDataBlock GetDataBlock(uint tileOffset, uint size)
        {
            if(!dataBlockMap.ContainsKey(tileOffset))
            {
                dataBlockMap[tileOffset] = new TileDataBlock(tileOffset, size, currDestination);
            }
            return dataBlockMap[tileOffset];
        }

        public void PrintTGInfo()
        {
            // Debug dump of each group's start position and size, in tileGroups order.
            Console.WriteLine("From SpriteInfo");
            for(int i = 0; i < tileGroups.Count; i++)
            {
                var curr = tileGroups[i];
                Console.WriteLine("Num: {0}, X:{1}, Y:{2}, W:{3}, H:{4}", i, curr.StartX, curr.StartY, curr.Width, curr.Height);
            }
        }
    }
}
