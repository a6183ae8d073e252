/*
 * Renders stage surfaces from a StageSpriteDetail's tile reference grid onto a bitmap. The
 * constructor stores the definition and detail, then runs Process. Process sizes rawData to the
 * tile data's real length, sets the sprite size and fills rawData through DoCharDMA from the tile
 * data's source. DrawSprite then draws either the single surface picked by PlatformIndex and
 * SurfaceIndex or, with ShowFullPlatform, eight surfaces of that platform in four columns and two
 * rows. PlatformIndex, SurfaceIndex and SurfaceCount are plain fields that must be set before
 * drawing.
 */
using System;
using System.Drawing;
using ObreLor.GameData;
using ObreLor.Sprites;
using LorleRel.Records;

namespace LorleRel.Sprites
{
   public class StageSprite : Sprite
   {
      StageSpriteDef spriteDef;
      StageSpriteDetail spriteDetail;
      bool showFullPlatform;
      /// <summary>
      /// Used both as the tile count per surface side and as the pixel step per tile, so one
      /// surface spans 16 * 16 = 256 pixels.
      /// </summary>
      const int surfaceSize = 16;

      public bool ShowFullPlatform
      {
         get { return showFullPlatform; }
         // The size is recomputed from SurfaceCount at once, so SurfaceCount should already hold
         // its value when this is set.
         set
         {
            showFullPlatform = value;
            SetSpriteSize();
         }
      }
      public int PlatformIndex;
      public int SurfaceIndex;
      public int SurfaceCount;

      protected override uint RealLookupAddress
      {
         get { return spriteDef.RealLookupAddress; }
      }

      public StageSprite(GameSpec spec, StageSpriteDef spriteDef, StageSpriteDetail spriteDetail)
         : base(spec.Data)
      {
         this.spriteDef = spriteDef;
         this.spriteDetail = spriteDetail;
         Process();
      }

      protected override void Process()
      {
         InitRawData();
         SetSpriteSize();
         DoCharDMA(this.dataSource, this.RealLookupAddress, (int)this.rawDataSize, this.rawData, this.spriteDef.TileData.RealSource, spriteDef.TileData.RealDestination, this.spriteDef.TileData.RealLength); 
      }

      protected override void SetSpriteSize(bool onlyTiles = false)
      {
         if (this.showFullPlatform)
         {
            // With SurfaceCount 8: width 16 * (4 * 16) = 1024 and height 16 * (2 * 16) = 512,
            // which is four by two surfaces of 256 pixels each.
            this.spriteWidth = surfaceSize * (SurfaceCount / 2 * surfaceSize);
            this.spriteHeight = surfaceSize * (SurfaceCount / 4 * surfaceSize);
         }
         else
         {
            this.spriteWidth = 256;
            this.spriteHeight = 256;
         }
      }

      protected override void InitRawData()
      {
         rawDataSize = spriteDef.TileData.RealLength;
         rawData = new byte[rawDataSize];
      }

      public override void DrawSprite(Bitmap newBitmap, Color[][] newPallet, int xPos, int yPos, bool bClearBG = true)
      {
         b = newBitmap;
         destBitmapW = b.Width;
         destBitmapH = b.Height;
         palletSet = newPallet;
         StartDrawSprite(bClearBG);
         if (ShowFullPlatform)
         {
            // The layout below is hardwired to two rows of four surfaces.
            if (SurfaceCount != 8)
               throw new Exception("Expecting a surface count of 8");

            for (int j = 0; j < 2; j++)
            {
               for (int i = 0; i < SurfaceCount / 2; i++)
               {
                  // Positions are passed in tile units and scaled by 16 inside DrawSurface; j = 1,
                  // i = 2 draws surface 6 at pixel (512, 256).
                  DrawSurface(PlatformIndex, j * 4 + i, i * surfaceSize, j * surfaceSize);
               }
            }
         }
         else
            DrawSurface(PlatformIndex, SurfaceIndex, 0, 0);

         EndDrawSprite();
      }

      /// <summary>
      /// Walks the surface's 256 references row by row, 16 per row. The break after the sixteenth
      /// row ends the loop at the same point as maxTileCount.
      /// </summary>
      void DrawSurface(int platform, int surface, int xTilePos, int yTilePos)
      {
         int maxTileCount = 256;
         int tileX = 0;
         int tileY = 0;
         for (int i = 0; i < maxTileCount; i++)
         {
            TileRef tileRef = spriteDetail.TileRefList[platform][surface][i];
            int palette = tileRef.PalIndex + palletOffset;

            // Tiles whose offset palette falls past palletSet are skipped, leaving that area as
            // StartDrawSprite left it.
            if (palette < palletSet.Length)
               DrawTile(tileRef.TileIndex, tileX * surfaceSize + xTilePos * surfaceSize, tileY * surfaceSize + yTilePos * surfaceSize, palette, 0, 0);

            tileX++;
            if (tileX == surfaceSize)
            {
               tileX = 0;
               tileY++;
               if (tileY == surfaceSize)
                  break;
            }
         }
      }
   }
}
