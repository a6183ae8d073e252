/*
 * Holds one stage sprite's lookup address and its tile data, and keeps them current when record
 * blocks move. Construction reads or receives the game-form lookup address, converts it to a real
 * offset, and attaches a lookup-block observer and a TileDef. When the lookup block moves,
 * OnDataBlockMove updates both address forms and queues this definition. A later WriteData asks
 * the parent StageSpriteTileMap to rewrite entry Index.
 */
using System;
using System.Linq;
using ObreLor.GameData;
using LorleRel.Records;
using ObreLor.Sprites;

namespace LorleRel.Sprites
{
   public class StageSpriteDef : ISpriteDef
   {
      TileDef tileData;
      GameSpec gameSpec;
      protected uint unknown;
      uint lookupAddr;
      public TileDef TileData
      {
         get { return tileData; }
      }
      uint realLookupAddr;
      bool preventPending;
      public int Index;
      StageSpriteTileMap parent;

      public uint RealLookupAddress
      {
         get { return realLookupAddr; }
      }
      public bool PreventPending
      {
         get { return preventPending; }
      }

      public RecordableObserver LookupObserver { get; set; }

      public uint LookupAddress
      {
         get { return lookupAddr; }
      }

      public uint Length
      {
         get { return tileData.GameLength; }
      }

      public uint DataAddress
      {
         get { return tileData.GameSource; }
      }

      public uint Unknown
      {
         get { return unknown; }
      }

      /// <summary>
      /// Reads a 16-byte entry at address: +0 game-form lookup address, +4 tile data length, +8
      /// data address and +12 a value kept as Unknown.
      /// </summary>
      public StageSpriteDef(GameSpec spec, StageSpriteTileMap parent, uint address, int index, bool loadBlock = false)
      {
         this.parent = parent;
         Index = index;
         this.gameSpec = spec;
         this.lookupAddr = this.gameSpec.Data.Get32(address);
         realLookupAddr = SpriteDefHelper.GetSourceFromGame(lookupAddr);
         // realLookupAddr must be assigned before this call, because the observer is built on that
         // address.
         SpriteDefHelper.LoadLookupBlock(gameSpec, this);

         uint realDataAddress = this.gameSpec.Data.Get32(address + 8);
         uint tileDataLength = this.gameSpec.Data.Get32(address + 4);
         tileData = new TileDef(gameSpec, this, tileDataLength, 0, realDataAddress);
         tileData.LoadTileDataBlock();
         unknown = this.gameSpec.Data.Get32(address + 12);
      }

      /// <summary>
      /// Leaves parent null and Index at 0; WriteData calls parent.UpdateAddress, so SetParent is
      /// needed before this definition is written.
      /// </summary>
      public StageSpriteDef(GameSpec spec, StageSpriteTileMap parent, uint lookupAddr, uint dataAddr, uint length, uint unknown)
      {
         this.gameSpec = spec;
         this.lookupAddr = lookupAddr;
         this.unknown = unknown;
         realLookupAddr = SpriteDefHelper.GetSourceFromGame(lookupAddr);
         SpriteDefHelper.LoadLookupBlock(gameSpec, this);
         tileData = new TileDef(gameSpec, this, length, 0, dataAddr);
         tileData.LoadTileDataBlock();
      }

      public void SetParent(StageSpriteTileMap parent)
      {
         this.parent = parent;
      }

      /// <summary>
      /// p.ToAddress is a real offset, so it is converted back to game form (0x100 becomes
      /// 0x200080). The rewrite is queued rather than done here, and WritePending performs it
      /// later.
      /// </summary>
      public void OnDataBlockMove(GameSpec spec, RecordableMoveParams p)
      {
         realLookupAddr = p.ToAddress;
         lookupAddr = SpriteDefHelper.GetGameLookupFromReal(realLookupAddr);
         SpriteDefHelper.PendUpdate(gameSpec, this);
      }

      public void WriteData()
      {
         parent.UpdateAddress(this.Index);
      }

      /// <summary>
      /// Uses the real length derived from the TileDef, not the game-form Length.
      /// </summary>
      public int GetRawDataSize()
      {
         return (int)tileData.RealLength;
      }
   }
}
