/*
 * Models a stage tile map block as a record. The block holds an initial surface, then
 * platformCount by surfaceCount surfaces of 256 four-byte tile references each, then any trailing
 * bytes up to totalLength. The constructor parses the block into TileRef lists, GetRecordable
 * registers or returns the instance for an address, and WriteData writes the lists back in the
 * same layout. When the record is placed at a new address, AfterSetAddress rewrites the data there
 * and redirects the given pointers. GetDetailCopy builds an independent copy bound to another
 * GameSpec.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.GameData;
using ObreLor.Sprites;
using LorleRel.Records;

namespace LorleRel.Sprites
{
   /// <summary>
   /// Immutable pair of a tile number and a palette number for one tile slot of a surface.
   /// </summary>
   public struct TileRef
   {
      ushort tileIndex;
      ushort palIndex;

      public TileRef(ushort newTileIndex, ushort newPalIndex)
      {
         tileIndex = newTileIndex;
         palIndex = newPalIndex;
      }

      public ushort TileIndex
      {
         get { return tileIndex; }
      }

      public ushort PalIndex
      {
         get { return palIndex; }
      }
   }

   public class StageSpriteDetail : Recordable
   {
      /// <summary>
      /// 16 by 16 references at 4 bytes each gives 1024 bytes per surface.
      /// </summary>
      const int surfaceSizeInBytes = 16 * 16 * 4;
      int surfaceCount;
      int platformCount;
      int totalLength;
      List<TileRef> initialRefList = new List<TileRef>();
      List<List<List<TileRef>>> tileRefList = new List<List<List<TileRef>>>(); // [Platform][Surface][Tile]

      // Will contain any unhandled data
      byte[] unhandledData;
      /// <summary>
      /// Locations passed to ChangePointers after the record moves; may be null, in which case no
      /// pointers are changed.
      /// </summary>
      uint[] pointers;

      public override int SizeInBytes
      {
         get { return totalLength; }
      }

      public override bool MaintainData
      {
         get { return true; }
      }

      public List<List<List<TileRef>>> TileRefList
      {
         get { return tileRefList; }
      }

      protected override RecordSpaceGroup spaceGroup
      {
         get { return gameSpec.RecordMaster.ProgramSpace; }
      }

      public StageSpriteDetail(GameSpec spec, uint address, int platformCount, int surfaceCount, int totalLength, uint[] pointers)
         : base(spec, address)
      {
         this.surfaceCount = surfaceCount;
         this.platformCount = platformCount;
         this.totalLength = totalLength;
         this.pointers = pointers;

         // The first surface at address itself is kept apart from the platform grid.
         initialRefList = new List<TileRef>();
         for (int j = 0; j < 16 * 16; j++)
         {
            initialRefList.Add(GetTileRef(address, j));
         }
         for (int i = 0; i < platformCount; i++)
         {
            List<List<TileRef>> surfaceList = new List<List<TileRef>>();
            for (int j = 0; j < surfaceCount; j++)
            {
               List<TileRef> tileRefList = new List<TileRef>();
               for (int k = 0; k < 16 * 16; k++)
               {
                  // The extra surfaceSizeInBytes skips the initial surface; with surfaceCount 8, i
                  // = 1 and j = 2 the offset is address + 8192 + 2048 + 1024 = address + 11264.
                  // GetTileRef adds the per-tile k * 4 itself.
                  uint offset = (uint)(i * surfaceCount * surfaceSizeInBytes + j * surfaceSizeInBytes + surfaceSizeInBytes + address);
                  tileRefList.Add(GetTileRef(offset, k));
               }
               surfaceList.Add(tileRefList);
            }
            this.tileRefList.Add(surfaceList);
         }
         // For 2 platforms of 8 surfaces, used = 2 * 8 * 1024 + 1024 = 17408; any bytes from there
         // up to totalLength are kept raw.
         int used = platformCount * surfaceCount * surfaceSizeInBytes + surfaceSizeInBytes;
         if (totalLength > used)
         {
            unhandledData = gameSpec.Data.GetBlock(address + (uint)used, totalLength - used);
         }
      }

      /// <summary>
      /// Bare instance for GetDetailCopy, which fills in every field itself; its address stays 0.
      /// </summary>
      StageSpriteDetail(GameSpec spec)
         : base(spec, 0, false)
      { }

      /// <summary>
      /// The tile number is stored doubled, so a raw 0x0042 reads as 0x21 and any odd low bit is
      /// dropped; the palette at +2 is taken as is.
      /// </summary>
      TileRef GetTileRef(uint offset, int index)
      {
         ushort tileNum = (ushort)(gameSpec.Data.Get16(offset, index * 4) >> 1);
         ushort palNum = gameSpec.Data.Get16(offset, index * 4 + 2);
         return new TileRef(tileNum, palNum);
      }

      /// <summary>
      /// Writes TileIndex * 2, reversing GetTileRef, so a raw odd value that was read comes back
      /// even. Lists of any length other than 256 are rejected.
      /// </summary>
      void WriteSurface(uint offset, List<TileRef> list)
      {
         if (list.Count != 16 * 16)
            throw new ArgumentException("Expecting a proper surface size here");

         for (int i = 0; i < list.Count; i++)
         {
            uint tempOffset = offset + (uint)(i * 4);
            gameSpec.Data.Set16(tempOffset, (ushort)(list[i].TileIndex * 2));
            gameSpec.Data.Set16(tempOffset + 2, list[i].PalIndex);
         }
      }

      /// <summary>
      /// Only the first call for an address constructs the detail; later calls return the
      /// registered instance whatever the other arguments are. InitializeRecord runs only while
      /// base records are being created.
      /// </summary>
      public static StageSpriteDetail GetRecordable(GameSpec spec, uint address, int platformCount, int surfaceCount, int totalLength, uint[] pointers)
      {
         if (!spec.MasterList.Contains(address))
         {
            // Create the Recordable if it doesn't already exist
            StageSpriteDetail recordable = new StageSpriteDetail(spec, address, platformCount, surfaceCount, totalLength, pointers);
            if (spec.CreatingBaseRecords)
               recordable.InitializeRecord();
         }

         return (StageSpriteDetail)spec.MasterList.GetRecordable(address);
      }

      protected override void AfterSetAddress()
      {
         base.AfterSetAddress();
         // The data is rewritten at the new address before the pointers are redirected to it.
         this.WriteData();
         if (pointers != null)
         {
            gameSpec.Data.ChangePointers(this.address, 0, pointers);
         }
      }

      /// <summary>
      /// Mirrors the constructor's layout: initial surface, then the platform and surface grid,
      /// then the raw trailing bytes.
      /// </summary>
      public void WriteData()
      {
         WriteSurface(this.address, initialRefList);
         for (int i = 0; i < platformCount; i++)
         {
            for (int j = 0; j < surfaceCount; j++)
            {
               uint offset = (uint)(i * surfaceCount * surfaceSizeInBytes + j * surfaceSizeInBytes + surfaceSizeInBytes + address);
               WriteSurface(offset, tileRefList[i][j]);
            }
         }
         if (unhandledData != null)
         {
            uint offset = (uint)(platformCount * surfaceCount * surfaceSizeInBytes + surfaceSizeInBytes + address);
            gameSpec.Data.SetBlock(offset, unhandledData);
         }
      }

      /// <summary>
      /// The lists and trailing bytes are copied deeply, so edits to the copy leave this instance
      /// unchanged; newPointers replaces the pointer list.
      /// </summary>
      public StageSpriteDetail GetDetailCopy(GameSpec target, uint[] newPointers)
      {
         StageSpriteDetail copy = new StageSpriteDetail(target);
         copy.surfaceCount = this.surfaceCount;
         copy.platformCount = this.platformCount;
         copy.totalLength = this.totalLength;
         copy.pointers = newPointers;
         copy.unhandledData = null;
         if (unhandledData != null)
         {
            copy.unhandledData = new byte[unhandledData.Length];
            Array.Copy(unhandledData, copy.unhandledData, unhandledData.Length);
         }

         copy.initialRefList = GetRefListCopy(this.initialRefList);
         for (int i = 0; i < this.tileRefList.Count; i++)
         {
            List<List<TileRef>> temp = new List<List<TileRef>>();
            for (int j = 0; j < this.tileRefList[i].Count; j++)
            {
               temp.Add(GetRefListCopy(this.tileRefList[i][j]));
            }
            copy.tileRefList.Add(temp);
         }

         return copy;
      }

      /// <summary>
      /// Builds a new list entry by entry, so adding to or removing from the copy does not affect
      /// the source list.
      /// </summary>
      static List<TileRef> GetRefListCopy(List<TileRef> src)
      {
         List<TileRef> copy = new List<TileRef>();
         for (int i = 0; i < src.Count; i++)
         {
            copy.Add(new TileRef(src[i].TileIndex, src[i].PalIndex));
         }
         return copy;
      }
   }
}
