/*
 * Sprite for a StageSpriteDef whose tile data is copied into rawData as soon as it is constructed.
 * PrepareSurface renders a list of surfaces, each a 2 by 2 block of 16-pixel tiles, into a new
 * bitmap eight surfaces wide. DrawSprite targets a caller's bitmap. It either lays out a whole
 * platform as two rows of four surfaces or takes the single surface picked by PlatformIndex and
 * SurfaceIndex. Callers set those indexes and SurfaceCount before drawing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ObreLor.GameData;

namespace ObreLor.Sprites
{
    public class StageSpriteJJ : Sprite
    {

        private StageSpriteDef spriteDef;
        public int PlatformIndex;
        public int SurfaceIndex;
        private bool showFullPlatform;
        /// <summary>
        /// Must be 8 whenever ShowFullPlatform is on, or DrawSprite throws.
        /// </summary>
        public int SurfaceCount;
        /// <summary>
        /// Sets the PrepareSurface bitmap width: 16 * 16 = 256 pixels, room for eight 32-pixel
        /// surfaces across.
        /// </summary>
        private const int surfaceSize = 16;
        public bool ShowFullPlatform
        {
            get { return showFullPlatform; }
            set
            {
                showFullPlatform = value;
                SetSpriteSize();
            }
        }

        protected override uint RealLookupAddress
        {
            get { return spriteDef.RealLookupAddress; }
        }

        int numTilesX = 16;
        /// <summary>
        /// The base sprite gets the game data with zero for its other two arguments; Process runs
        /// at once so rawData is filled before any draw call.
        /// </summary>
        public StageSpriteJJ(GameSpec spec, StageSpriteDef spriteDef)
            : base(spec.Data, 0, 0)
        {
            this.spriteDef = spriteDef;
            Process();
        }

        /// <summary>
        /// InitRawData must come first, because the DMA step writes into rawData using rawDataSize.
        /// </summary>
        public override void Process()
        {
            InitRawData();
            SetSpriteSize();

            // Fills rawData from the definition's tile-data source, destination and length,
            // together with the definition's lookup address.
            Sprite.DoCharDMA(dataSource,
                RealLookupAddress,
                (int)rawDataSize,
                rawData,
                spriteDef.TileData.RealSource,
                spriteDef.TileData.RealDestination,
                spriteDef.TileData.RealLength);
        }

        public void PrepareSurface(Color[][] newPalette, List<List<Tuple<ushort, ushort>>> surfaceDetail)
        {
            int newX = surfaceSize * 16; //width of 8 surfaces of 32 pixels each
            // 4096 pixels tall holds 128 rows of 32-pixel surfaces, that is 1024 surfaces at eight
            // per row.
            int newY = 32 * 32 * 4; //fixed height * number of surfaces vertically
            bitmap = new Bitmap(newX, newY);
            destBitmapW = bitmap.Width;
            destBitmapH = bitmap.Height;
            paletteSet = newPalette;

            // Always clears the background, since the bitmap is freshly created.
            StartDrawSprite(true);

            int currX = 0;
            int currY = 0;
            int tileIndex;
            for (int i = 0; i < surfaceDetail.Count; i++)
            {
                // Each entry needs at least four items, in the order top-left, top-right,
                // bottom-left, bottom-right; Item1 shifted right by one is the tile index, so
                // 0x0013 gives tile 9.
                tileIndex = (int)(surfaceDetail[i][0].Item1 >> 1);
                DrawTile(tileIndex, (currX * 32), currY * 32, rawData, 0, 0, 0);

                tileIndex = (int)(surfaceDetail[i][1].Item1 >> 1);
                DrawTile(tileIndex, (currX * 32) + 16, currY * 32, rawData, 0, 0, 0);

                tileIndex = (int)(surfaceDetail[i][2].Item1 >> 1);
                DrawTile(tileIndex, (currX * 32), (currY * 32) + 16, rawData, 0, 0, 0);

                tileIndex = (int)(surfaceDetail[i][3].Item1 >> 1);
                DrawTile(tileIndex, (currX * 32) + 16, (currY * 32) + 16, rawData, 0, 0, 0);

                // Eight surfaces per row: the ninth surface (i = 8) wraps to currX 0, currY 1, at
                // pixel (0, 32).
                currX++;
                if (currX == 8)
                {
                    currY++;
                    currX = 0;
                }

            }
            EndDrawSprite();
        }

        public void DrawSurface(Graphics g, int x, int y)
        {
            g.DrawImage(bitmap, 0, 0);
        }

        public override void SetSpriteSize(bool onlyTiles = false)
        {
            return;
        }

        protected override void InitRawData()
        {
            rawDataSize = spriteDef.TileData.RealLength;
            rawData = new byte[rawDataSize];
        }

        public override void DrawSprite(Bitmap newBitmap, Color[][] newPalette, int xPos, int yPos, int[][] groupRects, bool colorCodeOption, bool bClearBG, bool drawZeroIndex)
        {
            bitmap = newBitmap;
            destBitmapW = bitmap.Width;
            destBitmapH = bitmap.Height;
            paletteSet = newPalette;

            StartDrawSprite(bClearBG);

            if (ShowFullPlatform)
            {
                if (SurfaceCount != 8)
                {
                    throw new Exception("Expecting a surface count of 8");
                }
                // Full platform layout puts surfaces 0 to 3 on the first row and 4 to 7 on the
                // second; for example, j = 1, i = 2 is surface 6 at tile position (32, 16).
                for (int j = 0; j < 2; j++)
                {
                    for (int i = 0; i < SurfaceCount / 2; i++)
                    {
                        DrawSurface(PlatformIndex, (j * 4) + i, i * 16, j * 16);
                    }
                }

            }
            else
            {
                // Single-surface mode uses the chosen surface at the origin.
                DrawSurface(PlatformIndex, SurfaceIndex, 0, 0);
            }


            EndDrawSprite();
        }

        private void DrawSurface(int platform, int surface, int xTilePos, int yTilePos)
        {
        }
    }
}
