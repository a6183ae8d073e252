using System.Drawing;

namespace ObreLor.Forms
{
    /// <summary>
    /// One sprite to draw on a viewer: by address (with the offset of its sprite group) or by index
    /// into the sprite pointer table, with its palette, position and flips.
    /// </summary>
    public class SpriteRequest
    {
        public bool ByIndex;
        public int SpriteIndex;
        public uint SpriteAddress;
        public uint GroupOffset;
        public Color[] Palette;
        public int X;
        public int Y;
        public bool FlipX;
        public bool FlipY;
        public bool Extra;

        public SpriteRequest(uint spriteAddress, uint groupOffset, Color[] palette, int x, int y, bool flipX, bool flipY, bool extra = false)
        {
            ByIndex = false;
            SpriteIndex = -1;
            SpriteAddress = spriteAddress;
            GroupOffset = groupOffset;
            Palette = palette;
            X = x;
            Y = y;
            FlipX = flipX;
            FlipY = flipY;
            Extra = extra;
        }

        public SpriteRequest(int spriteIndex, Color[] palette, int x, int y)
        {
            ByIndex = true;
            SpriteIndex = spriteIndex;
            Palette = palette;
            X = x;
            Y = y;
        }
    }
}
