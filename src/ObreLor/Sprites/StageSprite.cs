/*
 * Decodes stage platform surfaces from tile data and draws them. The constructor stores the
 * definition and detail, then Process allocates a buffer the length of the tile data, sets the
 * sprite size, and fills the buffer by a character DMA copy. DrawSprite draws either one surface
 * at the origin or, when ShowFullPlatform is set, all eight surfaces of a platform as a grid four
 * wide and two high. Each surface is a 16-by-16 block of 16-pixel tiles looked up through
 * TileRefList.
 */
using System;
using System.Drawing;
using ObreLor.GameData;

namespace ObreLor.Sprites
{
    public class StageSprite : Sprite
    {
        private StageSpriteDef spriteDef;

        private StageSpriteDetail spriteDetail;


        public int PlatformIndex;
        public int SurfaceIndex;

        private bool showFullPlatform;
        public bool ShowFullPlatform
        {
            get
            {
                return showFullPlatform;

            }
            set
            {
                showFullPlatform = value;
                // Resizing inside the setter keeps the bitmap dimensions in step with the flag
                // before the next draw.
                SetSpriteSize();
            }
        }

        public int SurfaceCount;

        private const int surfaceSize = 16;

        protected override uint RealLookupAddress
        {
            get { return spriteDef.RealLookupAddress; }
        }

        public StageSprite(GameSpec spec, StageSpriteDef spriteDef, StageSpriteDetail spriteDetail)
            : base(spec.Data, 0, 0)
        {
            this.spriteDef = spriteDef;
            this.spriteDetail = spriteDetail;
            // Running Process here means rawData is filled before any DrawSprite call.
            Process();
        }
        public override void Process()
        {
            InitRawData();

            SetSpriteSize();

            // InitRawData must run first, because the copy writes rawDataSize bytes into rawData.
            Sprite.DoCharDMA(dataSource, RealLookupAddress, (int)rawDataSize, rawData, spriteDef.TileData.RealSource, spriteDef.TileData.RealDestination, spriteDef.TileData.RealLength);

        }

        public override void SetSpriteSize(bool onlyTiles = false)
        {
            if (showFullPlatform)
            {
                // The size uses SurfaceCount as it is when this runs. With 8 surfaces the width is
                // 16*(4*16)=1024 and the height is 16*(2*16)=512, which is four 256-pixel surfaces
                // across and two down.
                spriteWidth = surfaceSize * ((SurfaceCount / 2) * surfaceSize);
                spriteHeight = surfaceSize * ((SurfaceCount / 4) * surfaceSize);
            }
            else
            {
                spriteWidth = 256;
                spriteHeight = 256;
            }
        }
        protected override void InitRawData()
        {
            rawDataSize = spriteDef.TileData.RealLength;
            rawData = new byte[rawDataSize];
        }
        public override void DrawSprite(Bitmap newBitmap, Color[][] newPalette, int xPos, int yPos, int[][] groupRects, bool colorCodeOption, bool bClearBG, bool drawZeroIndex)
        {
            this.b = newBitmap;
            this.destBitmapW = b.Width;
            this.destBitmapH = b.Height;
            paletteSet = newPalette;

            StartDrawSprite(bClearBG);
            if (ShowFullPlatform)
            {
                // The grid layout below assumes exactly four columns and two rows.
                if (SurfaceCount != 8)
                {
                    throw new Exception("Expecting a surface count of 8");
                }
                for (int i = 0; i < 2; i++)
                {
                    for (int j = 0; j < SurfaceCount / 2; j++)
                    {
                        // Surface i*4+j goes to tile offset (j*16, i*16). For example, i=1, j=2
                        // draws surface 6 at pixel (512, 256).
                        DrawSurface(PlatformIndex, (i * 4) + j, j * surfaceSize, i * surfaceSize);
                    }
                }
            }
            else
            {
                DrawSurface(PlatformIndex, SurfaceIndex, 0, 0);
            }
            EndDrawSprite();
        }

        /// <summary>
        /// The tile position is measured in tiles and multiplied by 16 to give pixels.
        /// </summary>
        private void DrawSurface(int platform, int surface, int xTilePos, int yTilePos)
        {
            int tileCount = 256;

            int cycleX = 0;
            int cycleY = 0;



            for (int tileNumber = 0; tileNumber < tileCount; tileNumber++)
            {
                TileRef tref = spriteDetail.TileRefList[platform][surface][tileNumber];
                int palIndex = tref.PalIndex + paletteOffset;


                // Tiles whose offset palette index lies past the palette set are skipped, but they
                // still advance the grid position.
                if (palIndex < paletteSet.Length)
                {
                    DrawTile(tref.TileIndex, (cycleX * 16) + (xTilePos * 16), (cycleY * 16) + (yTilePos * 16), rawData, palIndex);

                }

                cycleX++;
                if (cycleX == 16)
                {
                    cycleX = 0;
                    cycleY++;
                }
                if (cycleY == 16)
                {
                    return;
                }

            }


        }

    }

}
