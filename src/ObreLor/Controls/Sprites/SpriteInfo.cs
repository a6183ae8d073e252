using System.Drawing;
using ObreLor.Sprites;

namespace ObreLor.Controls.Sprites
{
    /// <summary>
    /// A sprite drawn into a bitmap of its own size for the sprite selector. The draw offsets place
    /// the bitmap so that the sprite's axis falls on the tile position: the offset given plus
    /// -BaseX / -BaseY.
    /// </summary>
    public class SpriteInfo
    {
        private NormalSprite sprite;
        private Bitmap bitmap;

        public NormalSprite Sprite { get { return sprite; } }
        public Bitmap Bitmap { get { return bitmap; } }
        public int DrawOffsetX { get; set; }
        public int DrawOffsetY { get; set; }

        /// <summary>
        /// With a palette the sprite is drawn at once, otherwise on the first SetPalette.
        /// </summary>
        public SpriteInfo(NormalSprite sprite, int drawOffsetX, int drawOffsetY, Color[] palette = null)
        {
            this.sprite = sprite;
            DrawOffsetX = drawOffsetX - sprite.BaseX;
            DrawOffsetY = drawOffsetY - sprite.BaseY;
            // A sprite without groups still gets a one-pixel bitmap.
            bitmap = new Bitmap(System.Math.Max(sprite.Width, 1), System.Math.Max(sprite.Height, 1));

            if (palette != null)
                SetPalette(palette);
        }

        public void SetPalette(Color[] palette)
        {
            sprite.DrawSprite(bitmap, new Color[][] { palette }, 0, 0, null, false, true, false);
        }
    }
}
