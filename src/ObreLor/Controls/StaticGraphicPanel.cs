/*
 * Renders a range of the game's static graphic bytes as a palette-indexed bitmap and shows it
 * zoomed, scrollable, with a block grid and a highlight on the block under the mouse. Initialize
 * must run first: it loads the bytes, sizes the bitmap and sets the block size. SetPalette then
 * renders the bytes into the bitmap through a locked pixel buffer. UpdateDimensions turns the zoom
 * and scroll offset into the source and destination rectangles and syncs the optional scroll bar.
 * OnPaint scales that source rectangle onto the control. The wheel, key and mouse handlers change
 * the zoom, the offset or the highlight, then recompute and invalidate.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Dynamic;
using System.Windows.Forms;
using ObreLor.GameData;

namespace ObreLor.Controls
{
    public unsafe partial class StaticGraphicPanel : UserControl
    {
        /// <summary>
        /// Re-read from the bitmap's pixel format on each StartDrawGraphic. SetPixel uses it for
        /// the byte offset within a row.
        /// </summary>
        private int bpp = 32;
        private Color[] palette;
        private GameSpec spec;
        /// <summary>
        /// One byte per pixel, each a palette index, stored as consecutive 64-byte 8x8 blocks (see
        /// DrawBlock).
        /// </summary>
        private byte[] graphicBytes;
        private Bitmap graphicBitmap;
        private int graphicWidth;
        private int graphicHeight;

        protected BitmapData bData;
        private byte* scan0;

        /// <summary>
        /// Source pixels per grid cell. It is also the unit the scroll bar counts in.
        /// </summary>
        private int blockSize;

        /// <summary>
        /// srcRect is the part of the bitmap on screen and dstRect where it is drawn at the zoom;
        /// UpdateDimensions recomputes both.
        /// </summary>
        private Rectangle srcRect, dstRect;
        /// <summary>
        /// Top-left source pixel of the view. Only its Y changes, through the scroll bar or the
        /// wheel.
        /// </summary>
        private Point ptSrc;

        private float minZoom = 1f, maxZoom = 8f;

        private float zoom = 2f;

        private bool initialized;

        private bool controlDown;

        private Point ptStartMove;
        private Point ptMoveOffset;

        /// <summary>
        /// Source pixels scrolled per wheel notch.
        /// </summary>
        private int wheelTick = 8;

        private Pen gridPen;

        private VScrollBar vScrollBar;

        public StaticGraphicPanel()
        {
            InitializeComponent();

            DoubleBuffered = true;

            ptSrc = new Point(0, 0);

            gridPen = new Pen(Color.FromArgb(255, 255, 255, 255));
        }

        public void Initialize(GameSpec srcSpec, int newBlockSize, uint start, int length, int width)
        {
            spec = srcSpec;

            // load tile data
            graphicBytes = srcSpec.ParamSprite.GetStaticGraphicBytes(start, length);
            
            graphicWidth = width;
            // Rows are computed as length × 2 / width, rounded up: length 4096 and width 128 give
            // 64 rows.
            graphicHeight = (int)Math.Ceiling((decimal)length * 2 / width);
            
            
            // Bitmap(width, height) creates 32bpp ARGB, matching the four bytes SetPixel writes.
            graphicBitmap = new Bitmap(graphicWidth, graphicHeight);

            // blockSize is set after this call, so on a first Initialize UpdateScrollBar still
            // sees 0 and leaves the scroll bar alone until the next UpdateDimensions.
            UpdateDimensions();

            this.MouseWheel += StaticGraphicPanel_MouseWheel;

            initialized = true;

            blockSize = newBlockSize;
        }

        public void SetScrollBar(VScrollBar newScrollBar)
        {
            vScrollBar = newScrollBar;
            vScrollBar.ValueChanged += new EventHandler(VScrollBar_ValueChanged);
            this.vScrollBar.Scroll += new ScrollEventHandler(VScrollBar_Scroll);
        }

        private void VScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            
        }

        private void VScrollBar_ValueChanged(object sender, EventArgs e)
        {            
            // The scroll value counts blocks: value 3 with blockSize 8 puts row 24 at the top.
            ptSrc = new Point(ptSrc.X, vScrollBar.Value * blockSize);

            UpdateDimensions();

            this.Invalidate();
        }

        public void SetPalette(Color[] newPalette)
        {
            palette = newPalette;
            // Renders at once, so Initialize must already have created the bitmap. The palette
            // needs an entry for every byte value in graphicBytes, or the lookup throws.
            UpdateGraphic();
        }        

        private void UpdateGraphic()
        {
            StartDrawGraphic();
            ClearGraphic();
            int xCoord = 0, yCoord = 0;
                        
            // Blocks fill the bitmap row-major: width 128 gives 16 blocks per row. Partial blocks
            // at the right or bottom are not drawn and stay black from ClearGraphic. graphicBytes
            // must hold at least maxBlocks × 64 bytes.
            int numBlocksX = graphicBitmap.Width / 8;
            int numBlocksY = graphicHeight / 8;

            int maxBlocks = numBlocksX * numBlocksY;

            for (int i = 0; i < maxBlocks; i ++)
            {                                
                DrawBlock(i, xCoord * 8, yCoord * 8);
                
                xCoord += 1;
                if (xCoord >= numBlocksX)
                {
                    xCoord = 0;
                    yCoord += 1;
                }
            }

            EndDrawGraphic();
        }

        private void DrawBlock(int blockIndex, int xPos, int yPos)
        {
            // Block n starts at byte n × 64 and is read one 8-pixel row at a time.
            int gfxIndex = (blockIndex * 8 * 8);

            for (int y = 0; y < 8; y++)
            {
                for (int x = 0; x < 8; x++)
                {
                    Color c = palette[graphicBytes[gfxIndex]];
                    SetPixel(x + xPos, y + yPos, c.R, c.G, c.B);

                    gfxIndex += 1;
                }
            }
        }

        private void StartDrawGraphic()
        {
            // LockBits exposes the pixel memory directly. EndDrawGraphic must unlock it before the
            // bitmap can be drawn.
            bData = graphicBitmap.LockBits(Rectangle.FromLTRB(0, 0, graphicBitmap.Width, graphicBitmap.Height),
                ImageLockMode.ReadWrite, graphicBitmap.PixelFormat);
            bpp = Image.GetPixelFormatSize(graphicBitmap.PixelFormat);
            scan0 = (byte*)bData.Scan0.ToPointer();
        }

        private void EndDrawGraphic()
        {            
            graphicBitmap.UnlockBits(bData);
        }

        private void ClearGraphic()
        {
            for (int y = 0; y < graphicBitmap.Height; y++)
            {
                for (int x = 0; x < graphicBitmap.Width; x++)
                {
                    SetPixel(x, y, 0, 0, 0);
                }
            }
        }

        private void SetPixel(int x, int y, byte r, byte g, byte b)
        {
            // Rows are Stride bytes apart, and Stride can exceed width × 4. At 32bpp, pixel (3, 2)
            // sits at 2 × Stride + 12. The bytes go in as blue, green, red, then alpha 255, which
            // is 32bpp ARGB memory order.
            byte* ptr = scan0 + bData.Stride * y + x * bpp / 8;
            ptr[0] = b;
            ptr[1] = g;
            ptr[2] = r;
            ptr[3] = 255;
        }
        
        private void UpdateDimensions()
        {
            // recalc srcRect based on changed zoom value
            int srcWidth = (int)(ClientRectangle.Width / zoom);
            int srcHeight = (int)(ClientRectangle.Height / zoom);

            int dstWidth = ClientRectangle.Width;
            int dstHeight = ClientRectangle.Height;

            // if our bounds exceed the graphic size, compensate
            if (ptSrc.X + srcWidth > graphicWidth)
            {
                srcWidth = graphicWidth - ptSrc.X;

                dstWidth = (int)(srcWidth * zoom);
            }
            if (ptSrc.Y + srcHeight > graphicHeight)
            {
                srcHeight = graphicHeight - ptSrc.Y;

                dstHeight = (int)(srcHeight * zoom);
            }

            srcRect = new Rectangle(ptSrc.X, ptSrc.Y, srcWidth, srcHeight);
            dstRect = new Rectangle(0, 0, dstWidth, dstHeight);

            // update scroll bar values

            UpdateScrollBar();
        }

        private void UpdateScrollBar()
        {
            if (vScrollBar == null)
                return;

            if (blockSize == 0)
                return;

            // update scroll bar values
            if (srcRect.Height >= graphicHeight)
            {
                vScrollBar.Enabled = false;
                return;
            }
            else
            {
                vScrollBar.Enabled = true;
                vScrollBar.Minimum = 0;
                // The scroll bar range, value and page size all count blocks of blockSize pixels.
                vScrollBar.Maximum = (graphicHeight - srcRect.Height) / blockSize;
                vScrollBar.Value = ptSrc.Y / blockSize;
                vScrollBar.SmallChange = 1;
                vScrollBar.LargeChange = srcRect.Height / blockSize;
            }
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            if (!initialized)
                return;

            Graphics g = e.Graphics;

            // Nearest-neighbour interpolation keeps each source pixel a sharp zoom-sized square.
            g.InterpolationMode = InterpolationMode.NearestNeighbor;

            g.Clear(Color.Transparent);

            g.DrawImage(graphicBitmap, dstRect, srcRect, GraphicsUnit.Pixel);

            DrawGrid(g);

            g.DrawRectangle(new Pen(Color.Red), rHighlight);
        }

        private void DrawGrid(Graphics g)
        {
            // Lines start at the block boundary inside the view, then step by blockSize source
            // pixels. Each is scaled and shifted back by ceil(zoom / 2): at zoom 2 and blockSize
            // 8, with ptSrc.Y 0, rows fall at -1, 15, 31 and so on.
            int xPixel = ptSrc.X % blockSize, yPixel = ptSrc.Y % blockSize;
            
            while (yPixel < srcRect.Height)
            {
                g.DrawLine(gridPen, 0, (yPixel * zoom) - (int)Math.Ceiling(zoom / 2f), ClientRectangle.Width, (yPixel * zoom) - (int)Math.Ceiling(zoom / 2f));
                yPixel += blockSize;
            }

             while (xPixel < srcRect.Width)
            {
                g.DrawLine(gridPen, (xPixel * zoom) - (int)Math.Ceiling(zoom / 2f), 0, (xPixel * zoom) - (int)Math.Ceiling(zoom / 2f), ClientRectangle.Height);
                xPixel += blockSize;
            }
        }

        private void StaticGraphicPanel_Resize(object sender, EventArgs e)
        {
            UpdateDimensions();
            this.Invalidate();
        }

        private void StaticGraphicPanel_SizeChanged(object sender, EventArgs e)
        {
            UpdateDimensions();
            this.Invalidate();
        }

        #region Mouse Events

        private void StaticGraphicPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            // With Ctrl held, zoom moves by 1 within 1 to 8. Ctrl is tracked by KeyDown and KeyUp,
            // so only while the panel has focus. Without Ctrl, the view scrolls 8 source pixels; a
            // step past the top or bottom is dropped whole, so the view can stop short of the
            // edge.
            if (controlDown)
            {
                // update zoom value
                if (e.Delta > 0)
                {
                    if (zoom + 1 > maxZoom)
                    {
                        return;
                    }
                    zoom += 1;

                    UpdateDimensions();
                    this.Invalidate();
                }
                else if (e.Delta < 0)
                {
                    if (zoom - 1 < minZoom)
                    {
                        return;
                    }
                    zoom -= 1;

                    UpdateDimensions();
                    this.Invalidate();
                }
            }
            else
            {
                if (e.Delta > 0)
                {
                    int newY = ptSrc.Y - wheelTick;

                    if (newY < 0)
                    {
                        return;
                    }

                    ptSrc = new Point(ptSrc.X, newY);

                    UpdateDimensions();
                    this.Invalidate();
                }
                else if (e.Delta < 0)
                {
                    int newY = ptSrc.Y + wheelTick;

                    if (newY + srcRect.Height > graphicHeight)
                    {
                        return;
                    }

                    ptSrc = new Point(ptSrc.X, newY);

                    UpdateDimensions();
                    this.Invalidate();
                }
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ControlKey)
            {
                controlDown = true;
            }
        }

        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ControlKey)
            {
                controlDown = false;
            }
        }

        Rectangle rHighlight, rSelect;

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // highlight  
            if (controlDown || !initialized)
                return;

            // Maps the cursor to a source pixel, then to its block, then back to control
            // coordinates with the grid's offset. Zoom 2, blockSize 8, ptSrc (0, 16) and cursor
            // (37, 20) give source (18, 26), block (2, 3), and a 16×16 rectangle at (31, 15).
            int originalX = ptSrc.X + (int)((e.X) / zoom), originalY = ptSrc.Y + (int)((e.Y) / zoom);

            originalX = originalX / blockSize;
            originalY = originalY / blockSize;

            rHighlight = new Rectangle((int)((originalX * blockSize - ptSrc.X) * zoom) - (int)Math.Ceiling(zoom / 2f),
                (int)((originalY * blockSize - ptSrc.Y) * zoom) - (int)Math.Ceiling(zoom / 2f),
                (int)(blockSize * zoom), (int)(blockSize * zoom));

            this.Invalidate();
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            ptStartMove = e.Location;
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {

        }
        #endregion
    }
}
