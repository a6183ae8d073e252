using System;
using System.Drawing;
using ObreLor.GameData;

namespace ObreLor.Sprites
{
    /// <summary>
    /// A character sprite decoded from a NormalSpriteDef. Process expands every tile entry into a
    /// CRAM buffer; each group then draws Width x Height tiles from tile SourceTile on, column by
    /// column from the right (the order SpriteCreator writes them in), each column top to bottom,
    /// centred on (XOffset, YOffset) from the axis. Pixel colour = palette (colour code +
    /// paletteOffset), index 0 transparent.
    /// </summary>
    public class NormalSprite : Sprite
    {
        private NormalSpriteDef spriteDef;
        private bool flipX;
        private bool flipY;
        private int baseX;
        private int baseY;

        private Bitmap groupBitmap;
        private Color[][] groupPalettes;
        private Bitmap bufferBitmap;
        private Bitmap dataBitmap;

        public int AxisX { get { return axisX; } }
        public int AxisY { get { return axisY; } }
        /// <summary>
        /// Position of the axis in the sprite's bounding box, from its top-left corner.
        /// </summary>
        public int BaseX { get { return baseX; } }
        public int BaseY { get { return baseY; } }
        public int Width { get { return spriteWidth; } }
        public int Height { get { return spriteHeight; } }

        protected override uint RealLookupAddress
        {
            get { return spriteDef.RealLookupAddress; }
        }

        /// <summary>
        /// flipX and flipY mirror the whole sprite about its axis.
        /// </summary>
        public NormalSprite(GameSpec spec, NormalSpriteDef spriteDef, bool flipX, bool flipY)
            : base(spec.Data, 0, 0)
        {
            this.spriteDef = spriteDef;
            this.flipX = flipX;
            this.flipY = flipY;
            Process();
        }

        public override void Process()
        {
            InitRawData();
            SetSpriteSize();

            foreach (TileDef def in spriteDef.TileData)
            {
                Sprite.DoCharDMA(dataSource, RealLookupAddress, (int)rawDataSize, rawData, def.RealSource, def.RealDestination, def.RealLength);
            }
        }

        protected override void InitRawData()
        {
            rawDataSize = (uint)(spriteDef.SpriteHeader.RealCRamSize * 256);
            rawData = new byte[rawDataSize];
        }

        /// <summary>
        /// The bounding box of all groups, with the axis at (BaseX, BaseY).
        /// </summary>
        public override void SetSpriteSize(bool onlyTiles = false)
        {
            int minX = 0, minY = 0, maxX = 0, maxY = 0;
            for (int i = 0; i < spriteDef.Groups.Count; i++)
            {
                Rectangle r = GetGroupRect(spriteDef.Groups[i]);
                if (i == 0 || r.Left < minX) minX = r.Left;
                if (i == 0 || r.Top < minY) minY = r.Top;
                if (i == 0 || r.Right > maxX) maxX = r.Right;
                if (i == 0 || r.Bottom > maxY) maxY = r.Bottom;
            }
            baseX = -minX;
            baseY = -minY;
            spriteWidth = maxX - minX;
            spriteHeight = maxY - minY;
        }

        /// <summary>
        /// The group's pixels relative to the axis, after the sprite flips.
        /// </summary>
        private Rectangle GetGroupRect(TileGroupDef group)
        {
            int w = group.Width * 16;
            int h = group.Height * 16;
            int x = flipX ? -group.XOffset : group.XOffset;
            int y = flipY ? -group.YOffset : group.YOffset;
            return new Rectangle(x - w / 2, y - h / 2, w, h);
        }

        /// <summary>
        /// Draws the sprite with the top-left corner of its bounding box at (xPos, yPos). Without
        /// colorCodeOption every group uses palette paletteOffset; a group whose palette is not in
        /// palettes is skipped. groupRects is not used.
        /// </summary>
        public override void DrawSprite(Bitmap b, Color[][] palettes, int xPos, int yPos, int[][] groupRects, bool colorCodeOption, bool bClearBG, bool drawZeroIndex)
        {
            bitmap = b;
            destBitmapW = b.Width;
            destBitmapH = b.Height;
            paletteSet = palettes;
            this.drawZeroIndex = drawZeroIndex;

            StartDrawSprite(bClearBG);
            foreach (TileGroupDef group in spriteDef.Groups)
            {
                int palIndex = (colorCodeOption ? group.Byte3 : 0) + paletteOffset;
                if (palIndex >= paletteSet.Length)
                    continue;

                Rectangle r = GetGroupRect(group);
                DrawGroup(group, xPos + baseX + r.X, yPos + baseY + r.Y, palIndex, flipX, flipY);
            }
            EndDrawSprite();
        }

        /// <summary>
        /// Draws a group's tiles with its top-left corner at (x, y).
        /// </summary>
        private void DrawGroup(TileGroupDef group, int x, int y, int palIndex, bool mirrorX, bool mirrorY)
        {
            bool fx = (group.FlipHorizontal != 0) ^ mirrorX;
            bool fy = (group.FlipVertical != 0) ^ mirrorY;
            int tile = group.SourceTile;

            for (int col = group.Width - 1; col >= 0; col--)
            {
                for (int row = 0; row < group.Height; row++)
                {
                    int drawCol = fx ? group.Width - 1 - col : col;
                    int drawRow = fy ? group.Height - 1 - row : row;
                    DrawTile(tile, x + drawCol * 16, y + drawRow * 16, rawData, palIndex, fx ? 1 : 0, fy ? 1 : 0);
                    tile++;
                }
            }
        }

        /// <summary>
        /// Draws every group, unflipped by the sprite, into its own 64x64 cell of groupStrip (group
        /// i at x = i * 64), for DrawSpriteFromGroups. The palettes are kept for PrepareGroup.
        /// </summary>
        public void PrepareAllGroups(Bitmap groupStrip, Color[][] pal)
        {
            groupBitmap = groupStrip;
            groupPalettes = pal;
            for (int i = 0; i < spriteDef.Groups.Count; i++)
            {
                PrepareGroup(groupStrip, i);
            }
        }

        /// <summary>
        /// Redraws one group's cell, e.g. after the group was edited.
        /// </summary>
        public void PrepareGroup(Bitmap groupStrip, int index)
        {
            groupBitmap = groupStrip;
            TileGroupDef group = spriteDef.Groups[index];

            using (Graphics g = Graphics.FromImage(groupStrip))
            {
                g.SetClip(new Rectangle(index * 64, 0, 64, 64));
                g.Clear(Color.Transparent);
            }

            int palIndex = group.Byte3 + paletteOffset;
            if (palIndex >= groupPalettes.Length)
                return;

            bitmap = groupStrip;
            destBitmapW = groupStrip.Width;
            destBitmapH = groupStrip.Height;
            paletteSet = groupPalettes;
            drawZeroIndex = false;

            StartDrawSprite(false);
            DrawGroup(group, index * 64, 0, palIndex, false, false);
            EndDrawSprite();
        }

        /// <summary>
        /// Draws the prepared group cells with the axis at (x, y), scaled by zoom.
        /// </summary>
        public void DrawSpriteFromGroups(Graphics g, int x, int y, float zoom)
        {
            if (groupBitmap == null)
                return;

            for (int i = 0; i < spriteDef.Groups.Count; i++)
            {
                TileGroupDef group = spriteDef.Groups[i];
                float w = (int)(group.Width * 16 * zoom);
                float h = (int)(group.Height * 16 * zoom);
                RectangleF dest = new RectangleF(x + (int)(group.XOffset * zoom) - w / 2, y + (int)(group.YOffset * zoom) - h / 2, w, h);
                g.DrawImage(groupBitmap, dest, new RectangleF(i * 64, 0, group.Width * 16, group.Height * 16), GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Draws every CRAM tile in a row, for DrawTileSet.
        /// </summary>
        public void PrepareBufferDraw(Color[][] pal)
        {
            bufferBitmap = DrawTileStrip(rawData, pal);
        }

        /// <summary>
        /// Decodes one block of tile data on its own and draws its tiles in a row, for DrawTileSet
        /// with fromDataBlock.
        /// </summary>
        public void PrepareDataDraw(Color[][] pal, uint realSource, uint realLength)
        {
            byte[] data = new byte[realLength];
            Sprite.DoCharDMA(dataSource, RealLookupAddress, data.Length, data, realSource, 0, realLength);
            dataBitmap = DrawTileStrip(data, pal);
        }

        private Bitmap DrawTileStrip(byte[] data, Color[][] pal)
        {
            int count = data.Length / 256;
            Bitmap strip = new Bitmap(Math.Max(count, 1) * 16, 16);

            bitmap = strip;
            destBitmapW = strip.Width;
            destBitmapH = strip.Height;
            paletteSet = pal;
            drawZeroIndex = true;

            StartDrawSprite(true);
            for (int i = 0; i < count; i++)
            {
                DrawTile(i, i * 16, 0, data, paletteOffset);
            }
            EndDrawSprite();
            return strip;
        }

        /// <summary>
        /// Draws tileCount prepared tiles from startTile in rows of numTilesX, each 16 * zoom
        /// pixels plus the gap, from (x, y).
        /// </summary>
        public void DrawTileSet(Graphics g, int x, int y, int startTile, int tileCount, int numTilesX, int gapX, int gapY, float zoom, bool fromDataBlock)
        {
            Bitmap source = fromDataBlock ? dataBitmap : bufferBitmap;
            if (source == null)
                return;

            int size = (int)(16 * zoom);
            for (int i = 0; i < tileCount; i++)
            {
                int tile = startTile + i;
                if ((tile + 1) * 16 > source.Width)
                    break;

                int destX = x + (i % numTilesX) * (size + gapX);
                int destY = y + (i / numTilesX) * (size + gapY);
                g.DrawImage(source, new Rectangle(destX, destY, size, size), new Rectangle(tile * 16, 0, 16, 16), GraphicsUnit.Pixel);
            }
        }
    }
}
