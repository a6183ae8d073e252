/*
 * Displays a sprite's tile data in one of two modes. In DataBuffer mode it draws realCRamSize
 * tiles in a grid numTilesX wide, with a gray outline on every cell and a red outline over the
 * range set by UpdateDataBuffer. In DataDef mode it shows the one tile-data block chosen by
 * SelectDataBlock, placed by the nested BlockProperties layout, and sets the control's height to
 * fit. Initialize must run before LoadSprite and the drawing methods, since it sets the spec,
 * pens, column count and layout object; LoadSprite then builds the sprite that all drawing goes
 * through.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using ObreLor.GameData;
using ObreLor.Sprites;

namespace ObreLor.Controls
{
    public class TileDataViewer : UserControl
    {
        #region Fields

        private GameSpec spec;

        private NormalSpriteDef spriteDef;
        private bool initialized;
        private bool designTime;
        private Bitmap dataBitmap;
        private NormalSprite sprite;

        private Pen dataPenStd, dataPenSelected;

        private DrawMode drawMode;

        /// <summary>
        /// One color array per palette; passed to the sprite's draw preparation in both modes.
        /// </summary>
        private Color[][] paletteSet;

        /// <summary>
        /// Stored in the loaded definition's sprite header, so reads and writes go there; in
        /// DataBuffer mode it is used as the number of tiles.
        /// </summary>
        private ushort realCRamSize
        {
            get { return this.spriteDef.SpriteHeader.RealCRamSize; }
            set { this.spriteDef.SpriteHeader.RealCRamSize = value; }
        }

        /// <summary>
        /// Scale for each 16-pixel tile: at the default of 2, a tile cell is 32 pixels square.
        /// </summary>
        private float zoom = 2;

        private int tileGapX = 1;
        private int tileGapY = 1;

        private int numTilesX;

        private int controlPadding = 1;

        private Rectangle dataBufferRectSrc;
        private Rectangle dataBufferRectDest;

        /// <summary>
        /// The highlighted tile range in DataBuffer mode; -1 in both means nothing is highlighted.
        /// </summary>
        private int groupSelStart;
        private int groupSelLength;

        private Pen bufferPenStd, bufferPenSelected;

        /// <summary>
        /// Layout of the DataDef blocks; created by Initialize with the column count and kept in
        /// step by SetNumTilesX.
        /// </summary>
        private BlockProperties bp;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructors

        public TileDataViewer()
        {
            InitializeComponent();
            // Painting is skipped in the designer.
            this.designTime = LicenseManager.UsageMode == LicenseUsageMode.Designtime;
            DoubleBuffered = true;
        }

        public void Initialize(GameSpec srcSpec, DrawMode newDrawMode, int srcNumTilesX)
        {
            this.spec = srcSpec;
            this.dataPenStd = new Pen(Brushes.Gray);
            this.dataPenSelected = new Pen(Brushes.Red);

            this.bufferPenStd = new Pen(Brushes.Gray);
            this.bufferPenSelected = new Pen(Brushes.Red);

            this.dataBitmap = new Bitmap(1024, 1024);

            this.numTilesX = srcNumTilesX;
            this.drawMode = newDrawMode;

            this.bp = new BlockProperties(this.numTilesX);
            this.initialized = true;
        }

        public void LoadSprite(NormalSpriteDef srcSpriteDef, Color[][] srcPaletteSet)
        {
            this.spriteDef = srcSpriteDef;
            this.sprite = SpriteHandler.GetNormalSprite(spec, this.spriteDef, false, false);
            this.paletteSet = srcPaletteSet;

        }

        public void SetMode(TileDataViewer.DrawMode newDrawMode)
        {
            this.drawMode = newDrawMode;
        }


        /// <summary>
        /// Lays out every tile-data block, one below the other, without clearing first. RealLength
        /// divided by 256 gives the tile count, so a block of length 1024 shows 4 tiles.
        /// </summary>
        private void DataDefPrep()
        {
            if (this.drawMode != DrawMode.DataDef)
                throw new InvalidOperationException("Draw Mode must be Data Def");


            for (var i = 0; i < this.spriteDef.TileData.Count; i++)
                bp.Add((int)(this.spriteDef.TileData[i].RealLength / 256), i, (decimal)zoom, controlPadding);
        }

        /// <summary>
        /// Clears the layout and keeps only the given block; SelectDataBlock and SetNumTilesX both
        /// rely on this.
        /// </summary>
        private void DataDefPrepSingle(int blockIndex)
        {
            if (this.drawMode != DrawMode.DataDef)
                throw new InvalidOperationException("Draw Mode must be Data Def");

            bp.Clear();
            bp.Add((int)(this.spriteDef.TileData[blockIndex].RealLength / 256), blockIndex, (decimal)zoom, controlPadding);
        }

        /// <summary>
        /// An index of -1 empties the layout, which makes the control height 0. Otherwise the
        /// chosen block is laid out and the sprite is given its source and length to draw; because
        /// of the check in DataDefPrepSingle, the viewer must be in DataDef mode.
        /// </summary>
        public void SelectDataBlock(int index)
        {
            if (index == -1)
            {
                bp.Clear();
                this.FixControlHeight();
                return;
            }
            this.DataDefPrepSingle(index);
            for (int i = 0; i < bp.Count; i++)
            {
                BlockProperties.Property bpp = bp.Get(i);
                TileDef tiles = this.spriteDef.TileData[bpp.Index];
                this.sprite.PrepareDataDraw(paletteSet, tiles.RealSource, tiles.RealLength);
            }
            this.FixControlHeight();
            this.Invalidate();
        }

        private void PrepareDataBuffer()
        {
            switch (drawMode)
            {
                case DrawMode.DataBuffer:

                    // Rows needed, rounded up: 70 tiles at 16 per row is 4 full rows plus 1. At
                    // zoom 2, w is 1 + 1 + 512 + 16 = 530, and h for 5 rows is 1 + 1 + 160 + 5 =
                    // 167.
                    int count = this.realCRamSize/this.numTilesX + ((this.realCRamSize% this.numTilesX) > 0 ? 1 : 0);
                    int w = this.controlPadding + this.tileGapX + (int)(this.numTilesX * 16 * this.zoom) + this.numTilesX * this.tileGapX;
                    int h = this.controlPadding + this.tileGapY + (int)(count * 16 * this.zoom) + count*this.tileGapY;

                    this.dataBufferRectSrc = new Rectangle(0, 0, w, h);
                    this.dataBufferRectDest = new Rectangle(0, 0, w, h);

                    this.sprite.PrepareBufferDraw(paletteSet);

                    break;
            }
        }

        /// <summary>
        /// Clamps the highlight to the buffer: with 100 tiles, a start of 90 and length of 20
        /// become 90 and 10, and a start past 100 clears the highlight.
        /// </summary>
        public void UpdateDataBuffer(int start, int length)
        {
            if (start > this.realCRamSize)
            {
                groupSelStart = -1;
                groupSelLength = -1;
            }
            else if (start + length > this.realCRamSize)
            {
                groupSelStart = start;
                groupSelLength = this.realCRamSize- start;
            }
            else
            {
                groupSelStart = start;
                groupSelLength = length;
            }


            this.PrepareDataBuffer();

            Invalidate();
        }

        /// <summary>
        /// Outlines length cells from tile start. With 16 columns and zoom 2, start 20 is column 4,
        /// row 1, so x = 1 + 128 = 129 and y = 1 + 32 = 33. After each tile whose next index is a
        /// multiple of numTilesX, drawing returns to the left edge one row down.
        /// </summary>
        private void DrawBufferGrid(Graphics g, Pen p, int start, int length)
        {
            int x = this.controlPadding + (start % this.numTilesX)*(int)(16*this.zoom);
            int y = this.controlPadding + (start / this.numTilesX) * (int)(16 * this.zoom);

            for (int i = start; i < start + length; i++)
            {
                g.DrawRectangle(p,new Rectangle(x, y, (int)(16*this.zoom),(int)(16*this.zoom)));

                x += (int)(16 * this.zoom);
                if (i > 0 && ((i + 1)%this.numTilesX) == 0)
                {
                    x = this.controlPadding;
                    y += (int)(16 * this.zoom);
                }
            }
        }

        private void FixControlHeight()
        {
            // Height comes from the last block's bottom, so it is 0 when no block is laid out.
            this.Height  = bp.GetHeight((decimal)this.zoom);
        }

        #endregion

        private void OnPaint(object sender, PaintEventArgs e)
        {
            if (this.designTime)
                return;
            var g = e.Graphics;
            // Nearest-neighbor keeps tile pixels square when they are scaled by zoom.
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            switch (drawMode)
            {
                case DrawMode.DataBuffer:
                    this.sprite.DrawTileSet(g, 1+this.tileGapX, 1+this.tileGapY,0,this.realCRamSize,this.numTilesX, this.tileGapX,this.tileGapY,this.zoom, false);
                    // The gray grid covers every tile, and the red grid is then drawn over the
                    // selected range.
                    this.DrawBufferGrid(g, this.bufferPenStd, 0, this.realCRamSize);
                    if (groupSelStart != -1 && groupSelLength != -1)
                        this.DrawBufferGrid(g, bufferPenSelected, groupSelStart, groupSelLength);
                    break;
                case DrawMode.DataDef:
                    // Each laid-out block is drawn from tile 0 with its own tile count, framed by
                    // its InflatedRect and gridded using the block's TileCount.
                    for (var i = 0; i < bp.Count; i++)
                    {
                        BlockProperties.Property bpp = bp.Get(i);
                        TileDef tiles = this.spriteDef.TileData[bpp.Index];
                        this.sprite.DrawTileSet(g, 1 + this.tileGapX, 1 + this.tileGapY, 0,
                            (int)(tiles.RealLength / 256), this.numTilesX, this.tileGapX, this.tileGapY, this.zoom, true);
                        g.DrawRectangle(dataPenStd, bpp.InflatedRect);
                        this.DrawBufferGrid(g, this.bufferPenStd, 0, tiles.TileCount);
                    }
                    break;
            }
        }

        /// <summary>
        /// Ignored before Initialize and when the value is unchanged; otherwise the layout and the
        /// buffer preparation use the new column count, and the height is refit.
        /// </summary>
        public void SetNumTilesX(int newNumTilesX)
        {
            if (!this.initialized)
                return;
            if (this.numTilesX == newNumTilesX)
                return;
            this.numTilesX = newNumTilesX;

            // In DataDef mode, the current block (if any) is re-laid out with the new column count.
            bp.NumTilesX = this.numTilesX;
            if (this.drawMode == DrawMode.DataDef && bp.Count > 0)
                this.DataDefPrepSingle(bp.Get(0).Index);

            this.PrepareDataBuffer();
            this.FixControlHeight();
        }

        /// <summary>
        /// Reruns the loaded sprite's Process step, so LoadSprite must have run first.
        /// </summary>
        public void ReProcess()
        {
            this.sprite.Process();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TileDataViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TileDataViewer";
            this.Size = new System.Drawing.Size(535, 164);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.ResumeLayout(false);

        }

        #endregion


        public enum DrawMode { DataBuffer = 0, DataDef = 1 }

        /// <summary>
        /// Stacks blocks vertically. SR is a block's size in unzoomed tile pixels and DR is its
        /// zoomed place in the control; the padding fields default to 0, while the inflate size and
        /// control padding default to 1.
        /// </summary>
        private class BlockProperties
        {
            public int NumTilesX;

            public int BlockPaddingTop;
            public int LabelPaddingTop;

            public int BlockPaddingLeft;


            public int LabelHeight;


            List<Property> properties = new List<Property>();

            public int Count { get { return this.properties.Count; } }
            public int InflateSize = 1;
            public int ControlPadding = 1;

            public BlockProperties(int newNumTilesX)
            {
                this.NumTilesX = newNumTilesX;
            }

            public void Clear()
            {
                this.properties.Clear();
            }

            /// <summary>
            /// A block's width is its tile count capped at NumTilesX, times 16, and its height is
            /// its row count rounded up, times 16. With 20 tiles and 16 columns, SR is 256 by 32
            /// and, at zoom 2, DR is 512 by 64. With default padding, the first block starts at
            /// controlPadding in SR and at 2,2 in DR; later blocks begin from the previous block's
            /// bottom.
            /// </summary>
            public void Add(int tileCount, int index, decimal zoom, int controlPadding)
            {
                int y;
                int destY;
                if (properties.Count > 0)
                {
                    y = this.properties.Last().SR.Bottom;
                    destY = this.properties.Last().DR.Bottom;
                }
                else
                {
                    y = controlPadding;
                    destY = this.BlockPaddingTop + this.LabelPaddingTop;
                }

                var r = new Rectangle(0, y, tileCount > this.NumTilesX ? this.NumTilesX * 16 : tileCount * 16,
                        (int)(Math.Ceiling(tileCount / (decimal)this.NumTilesX) * new decimal(16)));

                var dr = new Rectangle(this.BlockPaddingLeft + this.InflateSize + controlPadding, destY + this.BlockPaddingTop + this.InflateSize + controlPadding,
                        (int)(((tileCount > this.NumTilesX) ? this.NumTilesX * 16 : tileCount * 16) * zoom),
                        (int)(Math.Ceiling(tileCount / (decimal)this.NumTilesX) * 16 * zoom));

                this.properties.Add(new Property(r, dr, index, this.InflateSize, this.ControlPadding));
            }

            /// <summary>
            /// Bottom of the last inflated rectangle plus scaled padding. A first block with DR at
            /// y 2 and height 64 has an InflatedRect bottom of 65, so at zoom 2 the height is 65 +
            /// 0 + 2 = 67.
            /// </summary>
            public int GetHeight(decimal zoom)
            {
                if (this.properties.Count == 0)
                    return 0;
                return properties.Last().InflatedRect.Bottom + (int)(this.BlockPaddingTop*zoom) + (int)(this.InflateSize*zoom);
            }

            public Property Get(int index)
            {
                return properties[index];
            }

            public class Property
            {
                public int Index;

                public Rectangle SR; //Block size
                public Rectangle DR;
                public Rectangle InflatedRect;

                public bool Selected;

                public Property()
                {

                }

                public Property(Rectangle srcRect, Rectangle dstRect, int srcIndex, int inflateSize, int controlPadding)
                    : this()
                {
                    this.SR = srcRect;
                    this.DR = dstRect;
                    this.Index = srcIndex;
                    // Moves DR up and left by inflateSize, keeping its size; this is the frame
                    // drawn around a block in DataDef mode.
                    this.InflatedRect = new Rectangle(this.DR.X - inflateSize, this.DR.Y - inflateSize, this.DR.Width, this.DR.Height);
                }
            }

        }
    }
}
