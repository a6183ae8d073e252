/*
 * Combines several sprite pieces into one bitmap and paints it inside a bordered tile, scaled to
 * fit, with a caption footer below. Callers add pieces with LoadSprite and palettes with
 * LoadPalette, then call UpdateTile, which applies the palettes and sets requiresSetup. While that
 * flag is set, PaintTile runs SetupBitmap to build the cropped composite and SetupRects to fit it
 * into PositionRect. It then draws the border, background, Tag caption and image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace ObreLor.Controls
{
    public class SpriteTile
    {
        #region Member Variables

        /// <summary>
        /// mainRect is the composite's full size at origin 0,0, dstRect is where it is scaled onto
        /// the tile, and footerRect is the caption strip.
        /// </summary>
        private Rectangle mainRect,
                          dstRect,
                          footerRect;

        private int index;
        private Bitmap b;
        /// <summary>
        /// Holds one rectangle per piece in tile coordinates, in the same order as spriteTileInfo
        /// so that SetupBitmap can pair them by index.
        /// </summary>
        private List<Rectangle> destRects = new List<Rectangle>();

        private List<SpriteTileInfo> spriteTileInfo = new List<SpriteTileInfo>();
        /// <summary>
        /// Palettes keyed by the pieces' PaletteRef values.
        /// </summary>
        private Dictionary<int, Color[]> paletteMap = new Dictionary<int, Color[]>();

        #endregion

        #region Events

        public event Action<int, string, bool> TileClick;

        #endregion Events

        #region Properties

        public Rectangle PositionRect { get; set; }

        #endregion

        #region Public Member Variables
        
        public int      Reference;
        public string   Tag;

        /// <summary>
        /// Every inset calculation uses TileBorderWidthSelected rather than TileBorderWidth, so the
        /// image and background area stay put when the selection changes.
        /// </summary>
        public int      TileBorderWidth,
                        TileBorderWidthSelected,
                        TilePaddingX,
                        TilePaddingY,
                        FooterHeight;

        public Font     FooterFont;
        public SolidBrush   
                        FooterFontBrush;
        public bool     Selected;
        public Color    TileBorderColor,
                        TileBorderColorSelected,
                        TileBGColor;

        /// <summary>
        /// Set by ClearDetail and UpdateTile; PaintTile rebuilds the bitmap and layout whenever it
        /// is true.
        /// </summary>
        private bool requiresSetup = false;

        #endregion

        #region Constructors

        public SpriteTile(int srcIndex)
        {
            index = srcIndex;
        }

        #endregion

        #region Public Functions

        public void ClearDetail()
        {
            spriteTileInfo.Clear();
            paletteMap.Clear();
            b = null;

            requiresSetup = true;
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Each piece's rectangle is its tile position plus its sprite's draw offset and
        /// RealPortion origin. The union of these rectangles sizes the bitmap, and each piece is
        /// drawn shifted by the union's top-left corner. Example: pieces at (-8,0,16,16) and
        /// (8,4,16,16) give a 32x20 bitmap, with the pieces at (0,0) and (16,4).
        /// </summary>
        private void SetupBitmap()
        {
            destRects.Clear();

            // With no pieces, the previous bitmap and mainRect are left as they were.
            if (spriteTileInfo.Count == 0)
            {
                return;
            }

            int minX = int.MaxValue,
                minY = int.MaxValue,
                maxX = -int.MaxValue,
                maxY = -int.MaxValue;

            for (int i = 0; i < spriteTileInfo.Count; i++)
            {
                SpriteTileInfo si = spriteTileInfo[i];
                ObreLor.Controls.Sprites.SpriteInfo spi = si.SpriteInfo;

                Rectangle destRect = new Rectangle(si.X + spi.DrawOffsetX + spi.Sprite.RealPortion.X,
                                                   si.Y + spi.DrawOffsetY + spi.Sprite.RealPortion.Y,
                                                   spi.Sprite.RealPortion.Width,
                                                   spi.Sprite.RealPortion.Height);

                destRects.Add(destRect);

                if (destRect.Left < minX)
                    minX = destRect.Left;

                if (destRect.Right > maxX)
                    maxX = destRect.Right;

                if (destRect.Top < minY)
                    minY = destRect.Top;

                if (destRect.Bottom > maxY)
                    maxY = destRect.Bottom;
            }

            mainRect = new Rectangle(0, 0, (maxX - minX), (maxY - minY));
            if (b != null)
                b.Dispose();
            b = new Bitmap(mainRect.Width, mainRect.Height);
            Graphics g = Graphics.FromImage(b);

            for (int i = 0; i < spriteTileInfo.Count; i++)
            {
                ObreLor.Controls.Sprites.SpriteInfo spInfo = spriteTileInfo[i].SpriteInfo;
                Rectangle drawSrcRect = destRects[i];
                Rectangle drawDestRect = new Rectangle(drawSrcRect.X - minX,
                                                       drawSrcRect.Y - minY,
                                                       drawSrcRect.Width,
                                                       drawSrcRect.Height);

                // Only the RealPortion area of each sprite bitmap is copied, at 1:1 scale.
                g.DrawImage(spInfo.Bitmap, drawDestRect, spInfo.Sprite.RealPortion, GraphicsUnit.Pixel);
            }

            g.Dispose();
        }

        /// <summary>
        /// e must be a MouseEventArgs for the cast to succeed.
        /// </summary>
        private void SpriteTile_Click(object sender, EventArgs e)
        {
            if (TileClick != null)
            {
                TileClick(index, Tag, ((MouseEventArgs)e).Button == MouseButtons.Left);
            }
        }

        #endregion

        #region Public Functions

        public void LoadSprite(SpriteTileInfo srcTileInfo)
        {
            spriteTileInfo.Add(srcTileInfo);
        }

        public void LoadSprite(SpriteTileInfo[] srcTileInfo)
        {
            spriteTileInfo.AddRange(srcTileInfo);
        }

        /// <summary>
        /// The first palette given for a reference is kept, and later ones for the same key are
        /// ignored.
        /// </summary>
        public void LoadPalette(int reference, Color[] srcPalette)
        {
            if (!paletteMap.ContainsKey(reference))
                paletteMap[reference] = srcPalette;
        }

        /// <summary>
        /// Replaces the whole map; if srcMap repeats a key, its first entry wins.
        /// </summary>
        public void LoadPalette(Tuple<int, Color[]>[] srcMap)
        {
            paletteMap.Clear();

            Array.ForEach(srcMap, x =>
            {
                LoadPalette(x.Item1, x.Item2);
            });
        }

        /// <summary>
        /// Only replaces a palette that is already loaded; an unknown key throws, so LoadPalette
        /// must come first.
        /// </summary>
        public void UpdatePalette(int index, Color[] srcPalette)
        {
            if (!paletteMap.ContainsKey(index))
                throw new InvalidOperationException("Index does not exist");

            paletteMap[index] = srcPalette;
        }

        /// <summary>
        /// Fits the composite into the inner box while keeping its aspect ratio. The axis with the
        /// larger size-to-box ratio sets the scale, shrinking the image when either side overflows
        /// and enlarging it otherwise. The result is then centred.
        /// </summary>
        private void SetupRects()
        {
            int dstX = 0, 
                dstY = 0,
                dstWidth = 0, 
                dstHeight = 0;

            // Example: a 100x120 PositionRect with padding 4, selected border 2 and footer 20
            // gives an 88x88 box.
            int bWidth = PositionRect.Width - (TilePaddingX * 2) - (TileBorderWidthSelected * 2),
                bHeight = PositionRect.Height - (TilePaddingY * 2) - (TileBorderWidthSelected * 2) - FooterHeight;

            int spriteWidth = mainRect.Width,
                spriteHeight = mainRect.Height;

            // Each ratio is sprite size over box size on that axis; a value above 1 means the
            // sprite overflows that axis.
            double hyp = (double)spriteHeight / (double)bHeight;
            double wid = (double)spriteWidth / (double)bWidth;
            double per = 0;

            double ratio = (double)spriteHeight/(double)spriteWidth;
            double mratio = (double)spriteWidth/(double)spriteHeight;

            if (wid > 1 || hyp > 1)
            {
                // A 176x44 sprite in the 88x88 box has wid 2 and hyp 0.5, so per is 0.5, dstWidth
                // is 88 and dstHeight is 88 times 0.25, which is 22.
                if (wid > hyp)
                {
                    per = (double)(spriteWidth - bWidth)/(double)spriteWidth;
                    dstWidth = spriteWidth - (int)((double)spriteWidth * per);
                    dstHeight = (int)((double)dstWidth * ratio);
                }
                else
                {
                    per = (double)(spriteHeight - bHeight) / (double)spriteHeight;
                    dstHeight = spriteHeight - (int)((double)spriteHeight * per);
                    dstWidth = (int)((double)dstHeight * mratio);
                }
            }
            else if (wid < 1 || hyp < 1)
            {
                // A 44x22 sprite has wid 0.5 and hyp 0.25, so per is 1 and the sprite doubles to
                // 88x44, filling the box width.
                if (wid > hyp) //image is wider than hype in respect to the box
                {
                    per = (double)(bWidth - spriteWidth) / (double)spriteWidth;
                    dstWidth = spriteWidth + (int)((double)spriteWidth * per);
                    dstHeight = (int)((double)dstWidth * ratio);
                }
                else
                {
                    per = (double)(bHeight - spriteHeight) / (double)spriteHeight;
                    dstHeight = spriteHeight + (int)((double)spriteHeight * per);
                    dstWidth = (int)((double)dstHeight * mratio);
                }
            }
            else
            {
                // Reached when both ratios are exactly 1, so the sprite already matches the box.
                dstWidth = spriteWidth;
                dstHeight = spriteHeight;
            }

            // Centres the image in the box, then offsets it past the padding and the selected
            // border; for the 88x22 result, dstY is 33 plus 6, which is 39.
            dstY = (((bHeight - dstHeight) / 2) + TilePaddingY + TileBorderWidthSelected);
            dstX = (((bWidth - dstWidth) / 2) + TilePaddingX + TileBorderWidthSelected);

            dstRect = new Rectangle(PositionRect.X + dstX, 
                                    PositionRect.Y + dstY, 
                                    dstWidth, 
                                    dstHeight);


            // The Y value works out to PositionRect's bottom minus FooterHeight, so the caption
            // strip sits below the box.
            footerRect = new Rectangle(PositionRect.X + TileBorderWidthSelected + TilePaddingX, 
                                       PositionRect.Y + TileBorderWidthSelected * 2 + TilePaddingY * 2  + bHeight, 
                                       PositionRect.Width - (TileBorderWidthSelected + TilePaddingX) * 2, 
                                       FooterHeight);
        }

        /// <summary>
        /// Sprites already drawn are skipped. A PaletteRef with no loaded palette throws
        /// KeyNotFoundException.
        /// </summary>
        public void UpdateTile()
        {
            for (int i = 0; i < spriteTileInfo.Count; i++)
            {
                if (!spriteTileInfo[i].SpriteInfo.Sprite.SpriteDrawn)
                    spriteTileInfo[i].SpriteInfo.SetPalette(paletteMap[spriteTileInfo[i].PaletteRef]);
            }

            requiresSetup = true;
        }

        #endregion

        public void PaintTile(PaintEventArgs e)
        {
            if (requiresSetup)
            {
                SetupBitmap();
                SetupRects();
            }

            

            Graphics g = e.Graphics;

            // The border rectangle stops FooterHeight above the bottom, and PenAlignment.Inset
            // keeps the stroke inside it.
            if (Selected)
            {
                Pen p = new Pen(new SolidBrush(TileBorderColorSelected), TileBorderWidthSelected);
                p.Alignment = PenAlignment.Inset;
                g.DrawRectangle(p, new Rectangle(PositionRect.X, PositionRect.Y, PositionRect.Width, PositionRect.Height - FooterHeight));
            }
            else
            {
                Pen p = new Pen(new SolidBrush(TileBorderColor), TileBorderWidth);
                p.Alignment = PenAlignment.Inset;
                g.DrawRectangle(p, new Rectangle(PositionRect.X, PositionRect.Y, PositionRect.Width, PositionRect.Height - FooterHeight));
            }

            // This area equals the box that SetupRects fits the image into, whether or not the
            // tile is selected.
            g.FillRectangle(new SolidBrush(TileBGColor), 
                            new Rectangle(TileBorderWidthSelected + TilePaddingX + PositionRect.X, 
                                          TileBorderWidthSelected + TilePaddingY + PositionRect.Y, 
                                          PositionRect.Width - ((TileBorderWidthSelected + TilePaddingX)*2), 
                                          PositionRect.Height - ((TileBorderWidthSelected + TilePaddingY)*2) - FooterHeight));

            SizeF strSize = g.MeasureString(Tag, FooterFont);

            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            PointF position = new PointF(footerRect.X + (footerRect.Width / 2f) - strSize.Width / 2,
                                         footerRect.Y + (footerRect.Height / 2f) - strSize.Height / 2);
            // The caption is skipped when the footer has no width or height.
            if (footerRect.Width > 0 && footerRect.Height > 0)
            {
                g.DrawString(Tag, FooterFont, FooterFontBrush, position);
            }

            if (b != null)
            {
                g.DrawImage(b, dstRect, mainRect, GraphicsUnit.Pixel);
            }
        }
    }

    /// <summary>
    /// One piece of a tile: its sprite, its position in tile coordinates and its key into
    /// paletteMap.
    /// </summary>
    public class SpriteTileInfo
    {
        public ObreLor.Controls.Sprites.SpriteInfo SpriteInfo;
        public int X;
        public int Y;
        public int PaletteRef;
        public bool FlipX;
        public bool FlipY;

        public SpriteTileInfo(ObreLor.Controls.Sprites.SpriteInfo srcInfo, int x, int y, int srcPaletteRef, bool srcFlipX, bool srcFlipY)
        {
            SpriteInfo = srcInfo;
            X = x;
            Y = y;
            PaletteRef = srcPaletteRef;
            FlipX = srcFlipX;
            FlipY = srcFlipY;
        }
    }
}
