using ObreLor.GameData;

namespace ObreLor.Sprites
{
    /// <summary>
    /// One 8-byte group entry of a sprite definition: 16-bit first tile (CRAM tile x 2), flag
    /// byte (0x08 flip X, 0x10 flip Y), colour code, 16-bit X (signed 12 bits), then a word of
    /// height code (bits 14-15), width code (bits 12-13) and Y (signed 12 bits). A size code of 3
    /// means 4 tiles.
    /// </summary>
    public class TileGroupDef
    {
        /// <summary>
        /// The flag bits other than the two flips, kept as read (new groups get 0x02).
        /// </summary>
        private byte otherFlags = 0x02;

        public byte Width { get; set; }
        public byte Height { get; set; }
        public short XOffset { get; set; }
        public short YOffset { get; set; }
        public ushort TileStartOffset { get; set; }
        public byte FlipHorizontal { get; set; }
        public byte FlipVertical { get; set; }
        /// <summary>
        /// The colour code: palette within the set.
        /// </summary>
        public byte Byte3 { get; set; }

        public int SourceTile { get { return TileStartOffset / 2; } }

        public TileGroupDef()
        {
        }

        internal void Read(GameSpec spec, uint address)
        {
            TileStartOffset = spec.Data.Get16(address, 0);
            byte flags = spec.Data.Get8(address, 2);
            FlipHorizontal = (byte)((flags & 0x08) != 0 ? 1 : 0);
            FlipVertical = (byte)((flags & 0x10) != 0 ? 1 : 0);
            otherFlags = (byte)(flags & ~0x18);
            Byte3 = spec.Data.Get8(address, 3);
            // Shifting the 12-bit value to the top of a short and back extends its sign: 0xFF8 is -8.
            XOffset = (short)((short)(spec.Data.Get16(address, 4) << 4) >> 4);
            ushort sizeY = spec.Data.Get16(address, 6);
            YOffset = (short)((short)(sizeY << 4) >> 4);
            Height = FromSizeCode(sizeY >> 14);
            Width = FromSizeCode((sizeY >> 12) & 0x03);
        }

        internal void Write(GameSpec spec, uint address)
        {
            spec.Data.Set16(address, TileStartOffset);
            spec.Data.Set8(address + 2, (byte)(otherFlags | (FlipHorizontal != 0 ? 0x08 : 0) | (FlipVertical != 0 ? 0x10 : 0)));
            spec.Data.Set8(address + 3, Byte3);
            spec.Data.Set16(address + 4, (ushort)(XOffset & 0xFFF));
            spec.Data.Set16(address + 6, (ushort)((ToSizeCode(Height) << 14) | (ToSizeCode(Width) << 12) | (YOffset & 0xFFF)));
        }

        internal TileGroupDef GetCopy()
        {
            return (TileGroupDef)MemberwiseClone();
        }

        private static byte FromSizeCode(int code)
        {
            return (byte)(code == 3 ? 4 : code);
        }

        private static int ToSizeCode(byte size)
        {
            return size == 4 ? 3 : size;
        }
    }
}
