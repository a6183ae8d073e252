/*
 * Exports a sprite set as files. ProduceAll writes each palette as a numbered .act file under a
 * palette directory named from the tag. It then turns each sprite definition into a sprite through
 * SpriteHandler and renders it with Produce into a numbered image in a sibling directory. Produce
 * draws one sprite on a 24-bit canvas and saves it.
 */
using ObreLor.GameData;
using ObreLor.Sprites;
using System.Drawing;
using System.Drawing.Imaging;

namespace ObreLor.Assets
{
    public static class NormalSpriteAsset
    {
        public const string ResourceName = "sprite";

        public static void ProduceAll(GameSpec spec, string tag, string path, Color[][] paletteSet, NormalSpriteDef[] spriteDefs)
        {
            // The name joins the resource name, tag and "palette" with dots, so tag "hero" gives
            // "sprite.hero.palette"; file names are appended straight onto the returned string.
            var palettePath = spec.BaseResource.GetDir(string.Join(".", ResourceName, tag, "palette"), true);

            int i = 0;
            foreach (var pal in paletteSet)
            {
                SpriteCreator.PaletteFile.Save(
                    palettePath + $"{i:D4}.act", paletteSet[i]);
                i++;
            }

            var imagePath = spec.BaseResource.GetDir(string.Join(".", ResourceName, tag), true);

            int j = 0;
            foreach (var def in spriteDefs)
            {
                Produce(spec,
                    imagePath + $"{j:D4}",
                    paletteSet,
                    SpriteHandler.GetNormalSprite(spec, def, false, false));
                j++;
            }
        }

        public static void Produce(GameSpec spec, string path, Color[][] paletteSet, NormalSprite normalSprite)
        {
            // This string picks both the encoder and the file extension; any value other than bmp
            // or png, in any case, throws before drawing.
            var format = "bmp";
            int baseWidth = normalSprite.Width;
            int baseHeight = normalSprite.Height;
            ImageFormat imgFormat;
            PixelFormat pixFormat;

            switch (format.ToUpper())
            {
                case "BMP":
                    imgFormat = ImageFormat.Bmp;
                    break;

                case "PNG":
                    imgFormat = ImageFormat.Png;
                    break;

                default:
                    throw new System.InvalidOperationException(
                        "Image Format \"" + format + "\" not accepted");
            }

            pixFormat = PixelFormat.Format24bppRgb;
            using (var buf = new Bitmap(baseWidth, baseHeight, pixFormat))
            {

                using (var g = Graphics.FromImage(buf))
                {
                    // Needs at least one palette with at least one color; the 24-bit canvas has no
                    // alpha, so this fill is the visible background.
                    g.Clear(paletteSet[0][0]);
                    normalSprite.DrawSprite(buf, paletteSet, 0, 0, 
                        null, true, false, true);
                }

                buf.Save(path + "." + format, imgFormat);
            }
        }
    }
}
