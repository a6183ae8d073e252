namespace SpriteCreator
{
    /// <summary>
    /// One group of Width x Height tiles (1, 2 or 4 each way) being built into a sprite, with the
    /// data block its tiles come from and where in that block they start.
    /// </summary>
    public class TileGroup
    {
        public int StartX { get; set; }
        public int StartY { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int XAxis { get; set; }
        public int YAxis { get; set; }
        public TileDataBlock DataBlock { get; set; }
        public uint OffsetInData { get; set; }
        public bool FlipX { get; set; }
        public bool FlipY { get; set; }

        public TileGroup(int startX, int startY, int width, int height, int xAxis, int yAxis)
        {
            StartX = startX;
            StartY = startY;
            Width = width;
            Height = height;
            XAxis = xAxis;
            YAxis = yAxis;
        }
    }
}
