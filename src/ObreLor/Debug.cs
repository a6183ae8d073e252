/*
 * Static helpers that inspect or edit a loaded GameSpec. GetTileHash collects the distinct tile
 * sources of every NormalSpriteDef, reads their bytes and hashes them in 256-byte chunks, throwing
 * if two keys collide under one lookup address. DropSpriteGroupDetails renders supplement keys and
 * sprite group addresses as hex text. The remaining editing methods use the 3S spec when it is
 * loaded, else the project spec, and do nothing if neither exists. They either remove a fixed
 * range of sprites, or copy the character palette block into a new record, register it as a second
 * palette group and fill it with palettes read from disk.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

using ObreLor.GameData;
using ObreLor.Records;
using ObreLor.Sprites;
using ObreLor.User.Supplement;
using ObreLor.User;
using ObreLor.UnitData;
using ObreLor.Misc;
using ObreLor.GameData.Spec.SF;

namespace ObreLor
{
    public static class Debug
    {
        public static void SetClsnData(GameSpec spec)
        {
            for (int i = 0; i < 4; i++)
            {
            }
        }

        /// <summary>
        /// Builds per-lookup-address hash tables of tile graphics; the tables are local, so the
        /// only outward effect is the exception thrown on a key collision.
        /// </summary>
        public static void GetTileHash(GameSpec spec)
        {
            var md5 = MD5.Create();

            var entries = spec.MasterList.MasterList.Keys.ToArray();
            var combinedTileSets = new List<NormalSpriteDef>();

            for (int i = 0; i < entries.Length; i++)
            {
                // Only NormalSpriteDef entries of the master list take part; other kinds are
                // skipped.
                if (spec.MasterList.MasterList[entries[i]] is NormalSpriteDef)
                {
                    combinedTileSets.Add((NormalSpriteDef)spec.MasterList.MasterList[entries[i]]);
                }
            }

            var numSingleTiles = 0;
            var charStart = new List<uint>();
            var dataBlocks = new List<TileDataBlock>();
            var tileDefs = new List<TileDef>();
            var dataSourceList = new HashSet<uint>();
            var countSharedTileUse = new Dictionary<uint, int>();

            for (int i = 0; i < combinedTileSets.Count; i++)
            {
                for (int j = 0; j < combinedTileSets[i].TileData.Count; j++)
                {
                    if (!countSharedTileUse.ContainsKey(combinedTileSets[i].TileData[j].RealSource))
                        countSharedTileUse[combinedTileSets[i].TileData[j].RealSource] = 1;

                    countSharedTileUse[combinedTileSets[i].TileData[j].RealSource] += 1;

                    // A source address is taken once, from the first sprite set that uses it, so
                    // charStart, dataBlocks and tileDefs stay index-aligned: entry k of each
                    // describes the same distinct source, and numSingleTiles counts them.
                    if (!dataSourceList.Contains(combinedTileSets[i].TileData[j].RealSource))
                    {
                        dataSourceList.Add(combinedTileSets[i].TileData[j].RealSource);
                        charStart.Add(combinedTileSets[i].RealLookupAddress);
                        dataBlocks.Add(TileDataBlock.GetRecordable(spec, combinedTileSets[i].TileData[j], 0));
                        tileDefs.Add(combinedTileSets[i].TileData[j]);
                        numSingleTiles++;
                    }
                }
            }

            List<byte[]> singleTiles = new List<byte[]>();
            byte[] singleSmallTileRGB = new byte[256];
            List<byte> combined = new List<byte>();
            uint[] strand = new uint[1];

            Dictionary<uint, Dictionary<uint, TileDef>> tilemapDics = new Dictionary<uint, Dictionary<uint, TileDef>>();

            for (int i = 0; i < numSingleTiles; i++)
            {
                int length = (int)tileDefs[i].RealLength;
                byte[] arrayToParse = new byte[length];
                // Reads RealLength bytes of tile data for source k, starting from the lookup
                // address of the set that first used that source.
                Sprite.DoCharDMA(spec.Data, charStart[i], length, arrayToParse, tileDefs[i].RealSource, 0, tileDefs[i].RealLength);

                // Counts whole 256-byte chunks only; for example, 600 bytes give 2 chunks and the
                // last 88 bytes are not hashed.
                int numBytes = arrayToParse.Length / 256;

                for (int j = 0; j < numBytes; j++)
                {
                    Buffer.BlockCopy(arrayToParse, j * 256, singleSmallTileRGB, 0, 256);
                    // combined keeps growing across the chunks of one source, so the key for chunk
                    // j is the hash of chunks 0 through j together, not of chunk j alone.
                    combined.AddRange(singleSmallTileRGB);

                    // The key is the first four bytes of the MD5 digest, copied into a uint in the
                    // machine's byte order.
                    Buffer.BlockCopy(md5.ComputeHash(combined.ToArray()), 0, strand, 0, 4);

                    if (!tilemapDics.ContainsKey(charStart[i]))
                        tilemapDics[charStart[i]] = new Dictionary<uint, TileDef>();

                    // Two keys may not repeat under the same lookup address; a repeat aborts the
                    // whole scan with an exception.
                    if (tilemapDics[charStart[i]].ContainsKey(strand[0]))
                    {
                        throw new InvalidOperationException("Test");
                    }
                    else
                        tilemapDics[charStart[i]][strand[0]] = tileDefs[i];
                }

                // Resetting here makes each source's keys independent of the sources hashed before
                // it.
                combined.Clear();
            }

            charStart.Clear();
            dataBlocks.Clear();
            tileDefs.Clear();
            singleTiles.Clear();

            System.GC.Collect();
        }

        /// <summary>
        /// Returns a text dump: every key of the spec's Description supplement, then a blank line,
        /// then the address of each item in the sprite group, all as hex.
        /// </summary>
        public static string DropSpriteGroupDetails(GameSpec spec, UserSpriteGroup spriteGroup)
        {
            // The cast throws if the supplement registered as Description is of another type.
            var spriteDesc = ((DescriptionSupplement)spec.MasterList.GetSupplement("Description")).GetValues;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Supplement:");

            for (int i = 0; i < spriteDesc.Count; i++)
            {
                var entry = spriteDesc[i];

                // Keys are zero-padded to eight uppercase hex digits, so 0x1A2B prints as
                // 00001A2B.
                sb.AppendLine(String.Format("{0:X8}", entry.Key));
            }

            sb.AppendLine("");
            sb.AppendLine("Sprites");

            int itemCount = spriteGroup.Count;

            for (int i = 0; i < itemCount; i++)
            {
                // Addresses come from the group's RecordableList by position 0 to Count - 1.
                sb.AppendLine(String.Format("{0:X8}", spriteGroup.RecordableList.GetAddress(i)));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Stores fixed local paths as the last-used palette file and sprite directory in the
        /// configuration.
        /// </summary>
        public static void DebugJJBA()
        {
            Config.SetValue("LastUsedNewSpritePalette", @"C:\Jojo\JacketDio\palette.act");
            Config.SetValue("LastUsedNewSpriteDirectory", @"C:\Jojo\JacketDio\");
        }

        /// <summary>
        /// Removes sprite indices 0 through 1535 from the chosen spec, then compacts both record
        /// spaces.
        /// </summary>
        public static void RemoveGillSprites()
        {
            GameSpec spec = Globals.ProjectSpec;
            if (Globals.GameSpec3S != null)
                spec = Globals.GameSpec3S;
            if (spec == null)
                return;

            // Each index is removed one at a time; compaction waits until every removal is done.
            for (int i = 0; i < 1536; i++)
            {
                SpriteHandler.RemoveSprite(spec, i);
            }

            // User space is compacted before program space, and OperationComplete runs only after
            // both.
            spec.RecordMaster.UserSpace.ConsolidateEachSpace();
            spec.RecordMaster.ProgramSpace.ConsolidateEachSpace();
            RecordSpaceGroup.OperationComplete(spec);
        }

        /// <summary>
        /// Duplicates the whole character palette block into a new program-space record, adds the
        /// copy to every character as an extra palette group and records its address under
        /// RecordablePaletteMap.SecondGroup.
        /// </summary>
        public static void CopyAndAddPaletteGroup()
        {
            GameSpec spec = Globals.ProjectSpec;
            if (Globals.GameSpec3S != null)
                spec = Globals.GameSpec3S;
            if (spec == null)
                return;

            UnitSpecSF unitSpec = spec.UnitSpecSF;

            // Size is groups times two bytes per color index times index size times characters;
            // for example 7 groups, 16 indices, size 2 and 20 characters give 7 * 32 * 2 * 20 =
            // 8960 bytes.
            int numBytes = unitSpec.UnitPaletteNumGroups * (unitSpec.CharColorPaletteIndexCount * 2) * (int)unitSpec.PaletteIndexSize * unitSpec.CharacterUnitCount;
            Record newRecord = spec.RecordMaster.ProgramSpace.CreateRecordForNewData(numBytes);

            uint start = newRecord.Start;

            uint source = unitSpec.UnitPaletteAddressOffset;
            // Copies the existing block from the unit palette offset into the new record so the
            // copy starts as an exact duplicate.
            spec.Data.CopyBlock(source, start, numBytes);

            // Each character's new group points at its own slice of the copied block, found from
            // the new start address.
            for (int i = 0; i < unitSpec.CharacterUnitCount; i++)
            {
                ((UnitCharacter)unitSpec.UnitSet[i]).PaletteEngine.AddPaletteGroup(unitSpec.GetCharacterUnitPaletteOffset(i, start));
            }

            Recordable seInstance = unitSpec.LoadPaletteGroup(start, 1);
            seInstance.SetRecord(newRecord);

            // CopyDreamcastPalettes reads palette group 1 of each character, so it runs after the
            // loop that adds a group to every character.
            CopyDreamcastPalettes();

            ((ReferenceGroup)spec.MasterList.GetSupplement("ReferenceGroup")).Set(seInstance.Address, "RecordablePaletteMap.SecondGroup");
        }

        /// <summary>
        /// For each character but unit 0 and each palette group, replaces slots 0 and 6 of the
        /// primary entity in palette group 1 with a fresh copy of its slot-0 palette, then loads
        /// colors from disk into that copy.
        /// </summary>
        private static void CopyDreamcastPalettes()
        {
            GameSpec spec = Globals.ProjectSpec;
            if (Globals.GameSpec3S != null)
                spec = Globals.GameSpec3S;
            if (spec == null)
                return;

            // The result is indexed as [character][0][group] below, so it needs an entry for every
            // character from 1 up and every group.
            Color[][][][] dcPals = DCPalletHandler.GetExtraPallets(@"C:\SF3\Dreamcast Files\");

            for (int i = 1; i < spec.UnitSpecSF.CharacterUnitCount; i++)
            {
                UnitCharacter charUnit = (UnitCharacter)spec.UnitSpecSF.UnitSet[i];
                
                for (int j = 0; j < spec.UnitSpecSF.UnitPaletteNumGroups; j++)
                {
                    CharPaletteGroup recPal = charUnit.PaletteEngine.GetPaletteGroup(1);
                    CharColorEntity recEnt = recPal.GetColorEntity(EntityType.Primary, j);
                    CharColorEntity recEnt2 = recPal.GetColorEntity(EntityType.Secondary, j);

                    // gPal is the slot-0 palette of the same primary entity as recEnt; it is the
                    // template for the copy.
                    GamePalette gPal = charUnit.PaletteEngine.GetPaletteGroup(1).GetColorEntity(EntityType.Primary, j).GetMap(0);
                    
                    GamePalette gPal2 = gPal.GetGamePaletteCopy(spec);

                    CharPaletteRefenceGroup r = (CharPaletteRefenceGroup)gPal.ReferenceGroup;
                    // The old palette's references for slots 0 and 6 are cleared before the copy
                    // takes those slots.
                    r.ClearPaletteReference(charUnit.Index, 1, j, EntityType.Primary, 0, false);
                    r.ClearPaletteReference(charUnit.Index, 1, j, EntityType.Primary, 6, false);
                    // The copy gets its own user-space record sized to its byte length, so it does
                    // not overwrite the palette it came from.
                    gPal2.RecordEntity = spec.RecordMaster.UserSpace.CreateRecordForNewData(gPal2.SizeInBytes);

                    uint address = gPal2.RecordEntity.Start;

                    // The address must be fixed and applied before the copy is placed into any
                    // slot.
                    gPal2.FinalizeAddress(address);
                    gPal2.ApplyAndClear();

                    uint destination = recEnt.GetDestination(0);
                    recEnt.ReplaceMap(gPal2, destination, 0);
                    recEnt.SupplyReference(0);

                    // Slot 6 receives the same copy as slot 0, so both slots share one palette.
                    destination = recEnt.GetDestination(6);
                    recEnt.ReplaceMap(gPal2, destination, 6);
                    recEnt.SupplyReference(6);

                    {
                        // Only palette 0 of the copy is overwritten with the colors loaded from
                        // disk.
                        gPal2.SetPalette(0, dcPals[i][0][j]);
                    }

                    // Offsets are refreshed after both slots and the colors are in place.
                    recEnt.RefreshOffsets();
                }
            }
        }
    }
}
