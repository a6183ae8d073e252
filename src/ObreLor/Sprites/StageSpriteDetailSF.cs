/*
 * Reads and writes a stage tile block that starts at an address. The block holds one leading
 * surface, then surfaceCount surfaces for each platform in platform-major order, then any raw
 * bytes up to totalLength. The constructor decodes every surface into TileRef lists and keeps the
 * trailing bytes. WriteData writes the lists and bytes back at the same offsets. Tile indexes are
 * stored doubled on disk: GetTileRef halves them and WriteSurface doubles them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.GameData;

namespace ObreLor.Sprites
{
    public class StageSpriteDetailSF : StageSpriteDetail
    {

        /// <summary>
        /// Each surface is 1024 bytes, that is 256 four-byte tile entries; every loop bound and
        /// offset below derives from this value.
        /// </summary>
        protected override int surfaceSizeInBytes
        {
            get { return 1024; }
        }

        public StageSpriteDetailSF(GameSpec spec, uint address, int platformCount, int surfaceCount, int totalLength, uint[] pointers)
            : base(spec, address, true)
        {
            this.surfaceCount = surfaceCount;
            this.platformCount = platformCount;
            this.totalLength = totalLength;
            this.pointers = pointers;

            initialRefList = new List<TileRef>();

            // The leading surface sits at the start address itself, ahead of every platform
            // surface.
            for (int i = 0; i < surfaceSizeInBytes / 4; i++)
            {
                initialRefList.Add(GetTileRef(address, i));
            }

            for (int i = 0; i < platformCount; i++)
            {

                List<List<TileRef>> platformSurfaces = new List<List<TileRef>>();
                for (int j = 0; j < surfaceCount; j++)
                {
                    List<TileRef> currentSurface = new List<TileRef>();
                    for (int k = 0; k < surfaceSizeInBytes / 4; k++)
                    {
                        // The offset skips the leading surface; for example, surfaceCount 8, i =
                        // 1, j = 2 gives address + 8192 + 2048 + 1024 = address + 11264, and k
                        // then selects the entry within that surface.
                        uint currentRef = (uint)(((i * surfaceCount) * surfaceSizeInBytes) + (j * surfaceSizeInBytes) + surfaceSizeInBytes + address);
                        currentSurface.Add(GetTileRef(currentRef, k));
                    }
                    platformSurfaces.Add(currentSurface);

                }
                tileRefList.Add(platformSurfaces);

            }

            // Any bytes past the last platform surface, up to totalLength, are copied raw so
            // WriteData can put them back; when totalLength is not larger, unhandledData is left
            // as it was.
            int finalIndex = platformCount * surfaceCount * surfaceSizeInBytes + surfaceSizeInBytes;
            if (totalLength > finalIndex)
            {
                unhandledData = gameSpec.Data.GetBlock((uint)(address + finalIndex), totalLength - finalIndex);
            }
        }

        /// <summary>
        /// Builds a detail only when the master list lacks the address, and initializes its record
        /// only while base records are being created. It then returns what the master list holds,
        /// so a repeat call for the same address ignores its other arguments.
        /// </summary>
        public static new StageSpriteDetailSF GetRecordable(GameSpec spec, uint address, int platformCount, int surfaceCount, int totalLength, uint[] pointers)
        {
            uint currentAddress = address;
            if (!spec.MasterList.Contains(currentAddress))
            {
                StageSpriteDetail newDetail = new StageSpriteDetailSF(spec, currentAddress, platformCount, surfaceCount, totalLength, pointers);
                if (spec.CreatingBaseRecords)
                {
                    newDetail.InitializeRecord();
                }
            }
            return ((StageSpriteDetailSF)spec.MasterList.GetRecordable(address));
        }

        public override void WriteData()
        {
            uint offset;

            // Writes in the same order and at the same offsets the constructor read from, starting
            // with the leading surface.
            WriteSurface(address, initialRefList);

            for (int i = 0; i < platformCount; i++)
            {
                for (int j = 0; j < surfaceCount; j++)
                {
                    offset = (uint)((i * surfaceCount * surfaceSizeInBytes) + (j * surfaceSizeInBytes) + surfaceSizeInBytes + address);
                    WriteSurface(offset, tileRefList[i][j]);
                }

            }

            // Trailing bytes go back at the offset the constructor took them from, right after the
            // last platform surface.
            if (unhandledData != null)
            {
                uint offsetFinalIndex = (uint)(platformCount * surfaceCount * surfaceSizeInBytes + surfaceSizeInBytes + address);
                gameSpec.Data.SetBlock(offsetFinalIndex, unhandledData);
            }

        }

        protected override TileRef GetTileRef(uint offset, int index)
        {
            // The stored value is twice the tile index, and integer division drops the low bit, so
            // a stored 0x0013 reads as tile 9.
            ushort TileIndex = (ushort)(gameSpec.Data.Get16(offset, (index * 4)) / 2);
            ushort PalIndex = gameSpec.Data.Get16(offset, (index * 4) + 2);

            return new TileRef(TileIndex, PalIndex);

        }

        protected override void WriteSurface(uint offset, List<TileRef> list)
        {
            // Only a full surface of 256 entries is accepted; any other count throws before a
            // single entry is written.
            if (list.Count != surfaceSizeInBytes / 4)
            {
                throw new ArgumentException("Expecting a proper surface size here");
            }

            for (int i = 0; i < list.Count; i++)
            {
                uint currentOffset = (uint)(offset + (i * 4));
                // Doubling reverses the halving in GetTileRef; the palette index takes the second
                // halfword of each 4-byte entry.
                gameSpec.Data.Set16(currentOffset, (ushort)(list[i].TileIndex * 2));
                gameSpec.Data.Set16((uint)(currentOffset + 2), (ushort)list[i].PalIndex);
            }
        }

    }
}
