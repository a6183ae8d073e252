using System;
using System.Drawing;
using System.Drawing.Imaging;
using ObreLor.GameData;

namespace ObreLor.Sprites
{
    /// <summary>
    /// Base of every drawable sprite. Holds the character DMA decoder that expands compressed tile
    /// data into a CRAM buffer of 16x16 tiles (256 bytes each, one palette index per pixel, row by
    /// row), and the tile drawer that writes those tiles into a locked bitmap.
    /// </summary>
    public abstract unsafe class Sprite
    {
        protected RomData dataSource;
        protected byte[] rawData;
        protected uint rawDataSize;

        protected int axisX;
        protected int axisY;
        protected int spriteWidth;
        protected int spriteHeight;
        protected int destBitmapW;
        protected int destBitmapH;
        protected int paletteOffset;
        protected Color[][] paletteSet;
        protected bool drawZeroIndex;

        protected Bitmap bitmap;
        /// <summary>
        /// Same bitmap as the bitmap field; StageSprite draws through this name.
        /// </summary>
        protected Bitmap b
        {
            get { return bitmap; }
            set { bitmap = value; }
        }

        private BitmapData bData;
        private byte* scan0;
        private int bpp;

        private Rectangle realPortion = Rectangle.Empty;
        private bool spriteDrawn;
        private int minX, minY, maxX, maxY;

        /// <summary>
        /// Box of the pixels written by the last draw, in the coordinates of the bitmap drawn on.
        /// </summary>
        public Rectangle RealPortion { get { return realPortion; } }
        public bool SpriteDrawn { get { return spriteDrawn; } }

        protected abstract uint RealLookupAddress { get; }

        protected Sprite(RomData dataSource, int axisX, int axisY)
        {
            this.dataSource = dataSource;
            this.axisX = axisX;
            this.axisY = axisY;
        }

        public abstract void Process();

        public virtual void SetSpriteSize(bool onlyTiles = false)
        {
        }

        protected virtual void InitRawData()
        {
        }

        public abstract void DrawSprite(Bitmap b, Color[][] palettes, int xPos, int yPos, int[][] groupRects, bool colorCodeOption, bool bClearBG, bool drawZeroIndex);

        /// <summary>
        /// Locks the bitmap for direct writes; must be paired with EndDrawSprite. With clearBG every
        /// pixel is set to 0 (transparent black) first.
        /// </summary>
        protected void StartDrawSprite(bool clearBG)
        {
            bData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, bitmap.PixelFormat);
            bpp = Image.GetPixelFormatSize(bitmap.PixelFormat) / 8;
            scan0 = (byte*)bData.Scan0.ToPointer();

            if (clearBG)
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    byte* row = scan0 + bData.Stride * y;
                    for (int x = 0; x < bitmap.Width * bpp; x++)
                    {
                        row[x] = 0;
                    }
                }
            }

            minX = int.MaxValue;
            minY = int.MaxValue;
            maxX = int.MinValue;
            maxY = int.MinValue;
        }

        protected void EndDrawSprite()
        {
            bitmap.UnlockBits(bData);
            scan0 = null;

            // Nothing drawn leaves an empty portion.
            if (minX == int.MaxValue)
                realPortion = Rectangle.Empty;
            else
                realPortion = Rectangle.FromLTRB(minX, minY, maxX + 1, maxY + 1);
            spriteDrawn = true;
        }

        protected void DrawTile(int tileIndex, int x, int y, byte[] data, int palIndex)
        {
            DrawTile(tileIndex, x, y, data, palIndex, 0, 0);
        }

        /// <summary>
        /// Draws tile tileIndex of data (256 bytes a tile) with its top-left corner at (x, y).
        /// Index 0 is transparent unless drawZeroIndex is set. A tile past the end of data is left
        /// empty, as is any pixel outside the bitmap.
        /// </summary>
        protected void DrawTile(int tileIndex, int x, int y, byte[] data, int palIndex, int flipX, int flipY)
        {
            int start = tileIndex * 256;
            if (tileIndex < 0 || start + 256 > data.Length)
                return;

            Color[] palette = paletteSet[palIndex];

            for (int row = 0; row < 16; row++)
            {
                int destY = y + (flipY != 0 ? 15 - row : row);
                if (destY < 0 || destY >= destBitmapH)
                    continue;

                for (int col = 0; col < 16; col++)
                {
                    int destX = x + (flipX != 0 ? 15 - col : col);
                    if (destX < 0 || destX >= destBitmapW)
                        continue;

                    byte index = data[start + row * 16 + col];
                    if (index == 0 && !drawZeroIndex)
                        continue;

                    SetPixel(destX, destY, palette[index]);
                }
            }
        }

        private void SetPixel(int x, int y, Color c)
        {
            // B, G, R and, for 32-bit formats, A.
            byte* ptr = scan0 + bData.Stride * y + x * bpp;
            ptr[0] = c.B;
            ptr[1] = c.G;
            ptr[2] = c.R;
            if (bpp == 4)
                ptr[3] = c.A;

            if (x < minX) minX = x;
            if (x > maxX) maxX = x;
            if (y < minY) minY = y;
            if (y > maxY) maxY = y;
        }

        /// <summary>
        /// Expands realLength bytes of tile data from realSource (user space) into dest, starting at
        /// realDestination. Each source byte is a code: bit 7 set picks entry (b &amp; 0x7F) of the
        /// 0x100-byte lookup block at realLookupAddress, whose two bytes are then taken as codes in
        /// turn; else bit 6 set repeats the last literal pixel (b &amp; 0x3F) + 1 times; else the
        /// byte is a literal pixel. Bytes landing at or past destLength are dropped.
        /// </summary>
        public static void DoCharDMA(RomData src, uint realLookupAddress, int destLength, byte[] dest, uint realSource, uint realDestination, uint realLength)
        {
            Decode(src, realLookupAddress, destLength, dest, realSource, realDestination, realLength);
        }

        /// <summary>
        /// The DoCharDMA decoder; returns the number of source bytes read. With a null dest nothing
        /// is written, which measures the compressed size of a block.
        /// </summary>
        internal static int Decode(RomData src, uint realLookupAddress, int destLength, byte[] dest, uint realSource, uint realDestination, uint realLength)
        {
            uint source = realSource;
            uint destination = realDestination;
            int remaining = (int)realLength;
            byte lastLiteral = 0;

            while (remaining > 0)
            {
                byte current = src.Get8(source);
                source++;

                if ((current & 0x80) != 0)
                {
                    uint entry = realLookupAddress + (uint)((current & 0x7F) * 2);
                    for (int i = 0; i < 2 && remaining > 0; i++)
                    {
                        int written = ProcessByte(src.Get8(entry, i), dest, destLength, destination, remaining, ref lastLiteral);
                        destination += (uint)written;
                        remaining -= written;
                    }
                }
                else
                {
                    int written = ProcessByte(current, dest, destLength, destination, remaining, ref lastLiteral);
                    destination += (uint)written;
                    remaining -= written;
                }
            }

            return (int)(source - realSource);
        }

        private static int ProcessByte(byte value, byte[] dest, int destLength, uint destination, int remaining, ref byte lastLiteral)
        {
            if ((value & 0x40) != 0)
            {
                int count = Math.Min((value & 0x3F) + 1, remaining);
                for (int i = 0; i < count; i++)
                {
                    WriteByte(dest, destLength, destination + (uint)i, lastLiteral);
                }
                return count;
            }

            lastLiteral = value;
            WriteByte(dest, destLength, destination, value);
            return 1;
        }

        private static void WriteByte(byte[] dest, int destLength, uint destination, byte value)
        {
            if (dest != null && destination < destLength)
                dest[destination] = value;
        }
    }
}
