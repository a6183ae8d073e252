/*
 * Reworks sprite data inside the ROM image held by a GameSpec. MergeGroups folds three fixed pairs
 * of sprite groups onto one shared palette of 128 entries. Each tile of both groups is decoded,
 * and the most used 16-bit values become a new 0x100-byte lookup record. The tiles are then
 * re-encoded against that palette and written into fresh user-space records, and their tile defs
 * are re-pointed to them. CombineTileData finds tile data blocks with identical bytes across all
 * groups and re-points every tile def of the duplicates at one block. Both end by consolidating
 * user space and calling RecordSpaceGroup.OperationComplete.
 */
using ObreLor.GameData;
using System.Security.Cryptography;
using System.Linq;
using System;
using System.Collections.Generic;
using SpriteCreator;
using ObreLor.Records;
using ObreLor.Sprites;
using ObreLor.UnitData;
using TileDef = ObreLor.Sprites.TileDef;
using TileDataBlock = ObreLor.Sprites.TileDataBlock;

namespace ObreLor.GameData
{
    public class GameMods
    {

        /// <summary>
        /// The three merges run one after another, so each starts after the previous merge's
        /// consolidation and OperationComplete.
        /// </summary>
        public static void MergeGroups(GameSpec spec)
        {
            MergeGroupsAction(spec, 1, 17);
            MergeGroupsAction(spec, 4, 29);
            MergeGroupsAction(spec, 28, 41);
            // The flag is set only after all three merges return; an exception in any merge leaves
            // it unset.
            spec.Var.Set("MergeGroupsComplete", true);
        }

        /// <summary>
        /// Merges group child into group main so that both share one palette lookup block. It works
        /// in four stages. First it decodes every distinct tile. Then it builds a palette from the
        /// 128 most frequent 16-bit values and re-encodes each tile against it. Last, it writes the
        /// palette and tiles into user space and re-points sprites, groups and tile defs at them.
        /// Both groups need a sprite at index 0.
        /// </summary>
        private static void MergeGroupsAction(GameSpec spec, int main, int child)
        {
            var md5 = MD5.Create();

            SpriteGroup[] groups = new SpriteGroup[2];
            groups[0] = spec.SpriteGroups[main];
            groups[1] = spec.SpriteGroups[child];

            // One of the original tile addresses in group
            uint[] tileAddrs = new uint[2];
            Dictionary<ushort, byte>[] palMaps = new Dictionary<ushort, byte>[2];
            Dictionary<ushort, byte> sharedPalMap = new Dictionary<ushort, byte>();
            List<TileDataBlock>[] tileDataBlocks = new List<TileDataBlock>[2];
            Dictionary<uint, TileDataBlock> tileBlocks = new Dictionary<uint, TileDataBlock>();
            Dictionary<uint, byte[]> tileData = new Dictionary<uint, byte[]>();
            Dictionary<uint, List<TileDef>> uniqueToDef = new Dictionary<uint, List<TileDef>>();

            int[] startIndex = new int[2];
            int[] oldSpriteCounts = new int[2];

            // The lookup address of sprite 0 is used to decode every tile of its group, including
            // tiles of sprites that hold a different lookup.
            tileAddrs[0] = groups[0].GetSprite(0).RealLookupAddress;
            tileAddrs[1] = groups[1].GetSprite(0).RealLookupAddress;

            List<NormalSpriteDef> allSprites = new List<NormalSpriteDef>();
            for (int gi = 0; gi < 2; gi++)
            {
                var group = groups[gi];
                startIndex[gi] = 0;
                oldSpriteCounts[gi] = 0;

                for (int i = 0; i < group.Count; i++)
                {
                    NormalSpriteDef normalSprite = group.GetSprite(i);
                    allSprites.Add(normalSprite);
                    for (int tdIndex = 0; tdIndex < normalSprite.TileData.Count; tdIndex++)
                    {
                        TileDef td = normalSprite.TileData[tdIndex];
                        uint realSource = td.RealSource;

                        // Tiles are keyed by RealSource, so a source shared by several defs is
                        // decoded only once, with the lookup of the group where it first appears.
                        if (!tileBlocks.ContainsKey(realSource))
                        {
                            byte[] tempBytes = new byte[td.RealLength];
                            // DoCharDMA fills tempBytes with td.RealLength bytes from realSource,
                            // given the group's lookup address, and ProduceTile turns them into
                            // the tile form whose values are tallied below.
                            Sprite.DoCharDMA(spec.Data, tileAddrs[gi], (int)td.RealLength, tempBytes, realSource, 0, td.RealLength);
                            tileBlocks[realSource] = TileDataBlock.GetRecordable(spec, td, 0);
                            

                            uniqueToDef[realSource] = new List<TileDef>();

                            // Tile Dimensions are going to be consistent
                            tileData[realSource] = ImageConverter.ProduceTile(tempBytes,
                                null, false);
                        }

                        // Every def that shares this source is recorded here, so that all of them
                        // can later be cleared and re-pointed to the one rewritten block.
                        uniqueToDef[realSource].Add(td);
                    }
                }
            }

            //Find Palette mappings by tallying usage

            //Go through each tile, determine how many times each value is used (Based on the header of the image)


            //Then determine new pal mappings based on the most common values
            sharedPalMap = new Dictionary<ushort, byte>();

            Dictionary<ushort, int> palCounts = new Dictionary<ushort, int>();

            var allSourceTiles = tileData.Keys.ToArray();
            //One issue sometimes, palettes with 1 header bit, are instead 2 distinct headers... Still selectable, but MUCH harder to check for

            for (int i = 0; i < allSourceTiles.Length; i++)
            {
                // j advances one byte at a time, and the bound of Length - 1 leaves two bytes for
                // each read, so the windows overlap: a 4-byte tile yields three values, from
                // offsets 0, 1 and 2.
                for (int j = 0; j < tileData[allSourceTiles[i]].Length - 1; j++)
                {
                    ushort[] temparr = new ushort[1];
                    Buffer.BlockCopy(tileData[allSourceTiles[i]], j, temparr, 0, 2);
                    // Values pass through Rotate16 before they are counted and pass through it
                    // again before they are written into the palette, so palCounts and
                    // sharedPalMap share one key form.
                    temparr[0] = RomData.Rotate16(temparr[0]);
                    if (!palCounts.ContainsKey(temparr[0]))
                    {
                        palCounts[temparr[0]] = 0;
                    }

                    palCounts[temparr[0]]++;
                }
            }

            // Values are ordered by use count, most used first; slot 0 of the palette gets the
            // most used value.
            var sorted = palCounts.ToList().OrderByDescending(x => x.Value).ToList();
            //Top 128 most used palettes are then loaded into the correct format
            byte[] newSinglePal = new byte[0x100];
            // Fewer than 128 distinct values leave the remaining slots zero.
            for (int i = 0; i < Math.Min(128, sorted.Count); i++)
            {
                ushort colorValue = sorted[i].Key;
                colorValue = RomData.Rotate16(colorValue);
                // Slot i takes bytes i*2 and i*2+1, so 128 slots fill the 0x100-byte buffer
                // exactly. BlockCopy takes the first two bytes of the uint in memory, which are
                // its low 16 bits on a little-endian machine.
                Buffer.BlockCopy(new uint[] { colorValue }, 0, newSinglePal, i * 2, 2);
                // The counted form is the key and the slot is the value; for example, the third
                // most used value maps to 2.
                sharedPalMap[sorted[i].Key] = (byte)i;
            }

            //For each tile, ensure that each pal value has a mapping, or add a new one if it doesn't
            Dictionary<uint, byte[]> newTileData = new Dictionary<uint, byte[]>();

            for (int i = 0; i < allSourceTiles.Length; i++)
            {
                uint key = allSourceTiles[i];
                List<byte> tile = tileData[key].ToList();
                // CompleteData re-encodes the tile against sharedPalMap and RoundBytes is applied
                // after it. The result replaces the decoded tile under the same source key.
                ImageConverter.CompleteData(ref tile, sharedPalMap);
                ImageConverter.RoundBytes(ref tile);
                tileData[key] = tile.ToArray();


                //Reset Data so that consolidated data is obtained
                foreach (var td in uniqueToDef[key])
                {
                    td.ClearData();
                }
            }


            // All observers of both old lookup records drop their blocks, and user space is
            // consolidated, before a free 0x100-byte space is requested for the new palette.
            Array.ForEach(tileAddrs, x => spec.MasterList.GetRecordable(x).Observers.ForEach(y => y.DisassociateBlock(false)));
            spec.RecordMaster.UserSpace.ConsolidateEachSpace();
            spec.RecordMaster.UserSpace.ConsolidateGroup();
            RecordSpace space = spec.RecordMaster.UserSpace.GetSpaceFromFreeSize(0x100);
            uint newAddress = space.GetNewRecordStart();
            var newLookupRecord = spec.RecordMaster.CreateRecord(newAddress, 0x100);
            space.AddRecord(newLookupRecord);
            spec.Data.SetBlock(newAddress, newSinglePal);


            var lookupBlock = LookupBlock.GetRecordable(spec, newAddress);

            // Every sprite of both groups is switched to the new palette address, then reloaded
            // from it, then queued for update, in that order. After that both groups take the same
            // LookupBlock.
            allSprites.ForEach(x => x.SetLookupFromReal(newAddress));
            allSprites.ForEach(x => SpriteDefHelper.LoadLookupBlock(spec, x, true));
            allSprites.ForEach(x => SpriteDefHelper.PendUpdate(spec, x));

            groups[0].ChangeLookupBlock(lookupBlock, true);
            groups[1].ChangeLookupBlock(lookupBlock, true);

            //Each tile now has the palette information built into it
            // if you now add identical tiles, the game copy will still work rather then add functionality
            // if you add identical tiles with different blocked data, you are out of luck, because you totally are resetting the data unnecesarily!

            for (int i = 0; i < allSourceTiles.Length; i++)
            {
                uint key = allSourceTiles[i];
                byte[] tileBytes = tileData[key];
                // Each re-encoded tile gets a record of its own new length, placed in whichever
                // user space has room for it.
                RecordSpace tileSpace = spec.RecordMaster.UserSpace.GetSpaceFromFreeSize(tileBytes.Length);
                uint start = tileSpace.GetNewRecordStart();

                Record newRecord = spec.RecordMaster.CreateRecord(start, tileBytes.Length);
                tileSpace.AddRecord(newRecord);
                spec.Data.SetBlock(start, tileBytes);

                var nBlock = TileDataBlock.GetRecordable(spec, start, tileBytes.Length);


                for (int t = 0; t < uniqueToDef[key].Count; t++)
                {
                    // All defs that shared the old source now share the one new block, which keeps
                    // the deduplication of the decoding pass.
                    uniqueToDef[key][t].ChangeBlock(nBlock);
                }

            }

            // A second consolidation takes in the tile records added by the loop above before the
            // operation is closed.
            spec.RecordMaster.UserSpace.ConsolidateEachSpace();
            spec.RecordMaster.UserSpace.ConsolidateGroup();

            RecordSpaceGroup.OperationComplete(spec);
        }

        /// <summary>
        /// Finds tile defs to combine, and then applies a consolidation operation to connect them
        /// </summary>
        /// <param name="spec"></param>
        public static void CombineTileData(GameSpec spec)
        {
            //Gets the master list of all tile data blocks
            var md5 = MD5.Create();

            // Every group is scanned, and each block address is hashed only once even when several
            // defs point at it, so each bucket lists distinct blocks.
            int numGroups = spec.ParamSprite.NumSpriteGroups;
            Dictionary<uint, List<Tuple<int, int, int>>> uniqueTiles = new Dictionary<uint, List<Tuple<int, int, int>>>();
            List<TileDataBlock> totalTileBlocks = new List<TileDataBlock>();
            List<TileDef>[] allTileDefs = new List<TileDef>[numGroups];
            HashSet<uint> observedTiles = new HashSet<uint>();

            //group, sprite, index
            for (int gi = 0; gi < numGroups; gi++)
            {
                var group = spec.SpriteGroups[gi];

                for (int si = 0; si < group.Count; si++)
                {
                    var sprite = group.GetSprite(si);
                    // Empty slots hold no sprite.
                    if (sprite == null)
                        continue;
                    for (int tdIndex = 0; tdIndex < sprite.TileData.Count; tdIndex++)
                    {
                        TileDef td = sprite.TileData[tdIndex];
                        TileDataBlock tBlock = TileDataBlock.GetRecordable(spec, td, 0);
                        if (!observedTiles.Contains(tBlock.Address))
                        {
                            observedTiles.Add(tBlock.Address);

                            // Only the first 4 bytes of the MD5 digest form the key, so different
                            // blocks can land in one bucket; the byte comparison below keeps those
                            // from being merged.
                            byte[] hash = md5.ComputeHash(tBlock.GetBytes());
                            uint[] newHash = new uint[1];
                            Buffer.BlockCopy(hash, 0, newHash, 0, 4);
                            uint hashID = newHash[0];
                            if (!uniqueTiles.ContainsKey(hashID))
                                uniqueTiles[hashID] = new List<Tuple<int, int, int>>();

                            // The locator is (group, sprite, tile def index), which is used later
                            // to reach the block again.
                            uniqueTiles[hashID].Add(new Tuple<int, int, int>(gi, si, tdIndex));
                        }
                    }
                }
            }

            // Buckets are ordered largest first, and any bucket that holds a single block is
            // skipped.
            var sorted = uniqueTiles.OrderByDescending(x => x.Value.Count).ToList();
            List<int> sortedIndecies = new List<int>();
            uint usedBytes = 0;
            int duplicateCount = 0;

            for (int i = 0; i < sorted.Count; i++)
            {
                if (sorted[i].Value.Count > 1)
                {

                    duplicateCount++;
                    bool sameBlocks = true;
                    int bytesSave = 0;
                    int blockCount = sorted[i].Value.Count;

                    List<byte[]> bytes = new List<byte[]>();
                    // Each block is compared only with the one before it. If every neighbouring
                    // pair has equal length and bytes, all blocks match; any mismatch leaves the
                    // whole bucket unmerged.
                    for (int ti = 0; ti < blockCount; ti++)
                    {
                        var tTd = sorted[i].Value[ti];

                        bytes.Add(TileDataBlock.GetRecordable(spec, spec.SpriteGroups[tTd.Item1].GetSprite(tTd.Item2).TileData[tTd.Item3], 0).GetBytes());

                        if (ti > 0)
                        {
                            byte[] previous = bytes[ti - 1];
                            byte[] curBytes = bytes[ti];

                            if (previous.Length != curBytes.Length)
                            {
                                sameBlocks = false;
                                break;
                            }

                            for (int bi = 0; bi < previous.Length; bi++)
                            {
                                if (previous[bi] != curBytes[bi])
                                {
                                    sameBlocks = false;
                                    break;
                                }
                            }
                        }

                    }

                    if (sameBlocks)
                    {

                        sortedIndecies.Add(i);
                        bytesSave = bytes[0].Length;

                        // The block length is added once per extra copy; for example, three
                        // identical 0x40-byte blocks add 0x80.
                        for (int ti = 0; ti < blockCount - 1; ti++)
                        {
                            usedBytes += (uint)bytesSave;
                        }

                    }
                }
            }

            // For each confirmed bucket, the block of the first locator is kept, and every tile
            // def that uses any other block in the bucket is re-pointed to it.
            for (int i = 0; i < sortedIndecies.Count; i++)
            {
                List<Tuple<int, int, int>> t = sorted[sortedIndecies[i]].Value;
                Tuple<int, int, int> tTd = t[0];
                TileDataBlock dataBlock = (TileDataBlock)spec.MasterList.GetRecordable(spec.SpriteGroups[tTd.Item1].GetSprite(tTd.Item2).TileData[tTd.Item3].RealSource);
                for (int ti = 1; ti < t.Count; ti++)
                {
                    Tuple<int, int, int> curTd = t[ti];
                    SpriteDefHelper.GetTileDefsFromBlock(spec, (TileDataBlock)
                        spec.MasterList.GetRecordable(spec.SpriteGroups[curTd.Item1].GetSprite(curTd.Item2).TileData[curTd.Item3].RealSource)).ForEach(x => x.ChangeBlock(dataBlock));
                }

            }

            var pendingConsolidations = spec.PendingConsolidations;

            // Consolidation runs on the record spaces and then on the user-space group after all
            // re-pointing, before OperationComplete.
            spec.RecordMaster.ConsolidateEachSpace();
            spec.RecordMaster.UserSpace.ConsolidateGroup();

            RecordSpaceGroup.OperationComplete(spec);
        }
    }
}
