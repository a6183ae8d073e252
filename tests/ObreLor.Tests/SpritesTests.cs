/*
 * Tests sprite loading, palette encoding and tile encoding against ROM images built by JojoRom and
 * SyntheticRom. JojoRom yields a GameJJBA whose sprite groups, palette words and lookup block are
 * read back through the program's services. Sprite pixels are checked by drawing a NormalSprite
 * into a Bitmap and comparing each pixel with the palette colour of its expected index. The tile
 * test encodes pixels with ImageConverter and decodes them with Sprite.DoCharDMA. The Third Strike
 * test writes a sprite table and headers into a combined synthetic ROM and loads it through
 * Core.LoadRom.
 */
using System.Collections.Generic;
using System.Drawing;
using ObreLor.GameData;
using ObreLor.Project;
using ObreLor.Sprites;
using ImageConverter = SpriteCreator.ImageConverter;
using Xunit;

namespace ObreLor.Tests
{
    public class SpritesTests
    {
        /// <summary>
        /// Shifts each 5-bit field left by 3: for example, 0x001F gives red 248, green 0 and blue
        /// 0.
        /// </summary>
        private static Color WordColor(ushort w)
        {
            return Color.FromArgb(255, (w & 31) << 3, ((w >> 5) & 31) << 3, ((w >> 10) & 31) << 3);
        }

        /// <summary>
        /// Reads pixels as palette indexes in row-major order on a 16-pixel-wide grid, so the first
        /// 256 cover a 16x16 area.
        /// </summary>
        private static void AssertPixels(NormalSprite sprite, byte[] pixels, Color[] palette)
        {
            using (Bitmap b = new Bitmap(sprite.Width, sprite.Height))
            {
                sprite.DrawSprite(b, new Color[][] { palette }, 0, 0, null, false, true, true);
                for (int i = 0; i < 256; i++)
                    Assert.Equal(palette[pixels[i]].ToArgb(), b.GetPixel(i % 16, i / 16).ToArgb());
            }
        }

        [Fact]
        public void JojoGroupZeroLoadsBothSpritesAndDecodesThemFromTheirPalette()
        {
            GameJJBA spec = new JojoRom().Load();

            Assert.Equal(68, spec.SpriteGroups.Count);
            SpriteGroup group = spec.SpriteGroups[0];
            Assert.Equal(2, group.Count);
            Assert.Equal(JojoRom.Sprite0Address, group.GetSprite(0).Address);
            Assert.Equal(JojoRom.Sprite1Address, group.GetSprite(1).Address);
            Assert.Equal(JojoRom.LookupAddress, group.GetSprite(0).RealLookupAddress);

            // Each of the 64 colours must equal WordColor of the raw ROM word at the same index.
            Color[] palette = PaletteService.GetPalette(spec, JojoRom.PaletteAddress);
            for (int i = 0; i < 64; i++)
                Assert.Equal(WordColor(JojoRom.PaletteWord(0, i)).ToArgb(), palette[i].ToArgb());

            NormalSprite sprite = SpriteHandler.GetNormalSprite(spec, group.GetSprite(0), false, false);
            Assert.Equal(16, sprite.Width);
            Assert.Equal(8, sprite.BaseX);
            AssertPixels(sprite, JojoRom.Sprite0Pixels, palette);
            // The second sprite is fetched by address instead of through the group and drawn with
            // the same palette.
            AssertPixels((NormalSprite)SpriteHandler.GetSprite(spec, JojoRom.Sprite1Address), JojoRom.Sprite1Pixels, palette);
        }

        [Fact]
        public void EmptyGroupSlotsHoldNoSprite()
        {
            GameJJBA spec = new JojoRom().Load();

            SpriteGroup group = spec.SpriteGroups[1];
            Assert.Equal(2, group.Count);
            Assert.Null(group.GetSprite(0));   // 0
            Assert.Null(group.GetSprite(1));   // 0x06000100
            Assert.Equal(0, group.ExistingSpriteCount);
            // Group 67, the last of the 68, is empty at slot 0 as well.
            Assert.Null(spec.SpriteGroups[67].GetSprite(0));
        }

        [Fact]
        public void PaletteWrittenThroughTheProgramReadsBack()
        {
            GameJJBA spec = new JojoRom().Load();
            GamePalette palettes = spec.GetDebugPaletteSet(0);
            Assert.Equal(JojoRom.PaletteCount, palettes.PaletteCount);

            Color[] colors = new Color[64];
            for (int i = 0; i < 64; i++)
                colors[i] = Color.FromArgb(255, (i % 32) * 8, 248 - (i % 32) * 8, (i / 32) * 128);
            palettes.SetPalette(1, colors);

            Color[] read = palettes.GetPalette(1);
            for (int i = 0; i < 64; i++)
                Assert.Equal(colors[i].ToArgb(), read[i].ToArgb());
            // Red in bits 0-4, green 5-9, blue 10-14; palette 0 untouched.
            Assert.Equal((ushort)(1 | (30 << 5) | (16 << 10)), spec.Data.Get16(JojoRom.PaletteAddress + 0x80 + 33 * 2));
            Assert.Equal(JojoRom.PaletteWord(0, 5), spec.Data.Get16(JojoRom.PaletteAddress + 5 * 2));
        }

        [Fact]
        public void EncodedTileDecodesToItsPixels()
        {
            GameJJBA spec = new JojoRom().Load();
            Dictionary<ushort, byte> pairs = new Dictionary<ushort, byte>();
            // Fills pairs from the raw bytes of the game's lookup block, which the encoder uses.
            ImageConverter.GetLookupIndexes(LookupBlock.GetRecordable(spec, JojoRom.LookupAddress).GetBytes(), ref pairs);

            byte[] pixels = new byte[512];
            for (int i = 0; i < 512; i++)
                pixels[i] = (byte)(i < 100 ? 5 + i % 2 : i < 300 ? 7 : (i * 7) % 64);
            List<byte> data = new List<byte>(ImageConverter.ProduceTile(pixels, pairs, true));
            Assert.Contains((byte)0x80, data);
            // Pads the encoded stream to a multiple of 16 bytes.
            ImageConverter.RoundBytes(ref data);
            Assert.Equal(0, data.Count % 16);

            // The encoded tile is placed at 0x00400000 and decoded into 512 pixels through the
            // same lookup block, so the result must match the input pixels.
            spec.Data.SetBlock(0x00400000, data.ToArray());
            byte[] decoded = new byte[512];
            Sprite.DoCharDMA(spec.Data, JojoRom.LookupAddress, decoded.Length, decoded, 0x00400000, 0, 512);
            Assert.Equal(pixels, decoded);
        }

        [Fact]
        public void ThirdStrikeSpriteTableLoadsBothEntries()
        {
            Game3S spec = new Game3S(ProjectType.Game);
            SyntheticRom rom = new SyntheticRom(spec);
            uint[] sprites = { 0x06880000, 0x06880040 };
            // Table 0x6800000, 8-byte entries, pointer at +4; entries 0 and 2 used.
            rom.Set32(0x06800000 + 4, sprites[0]);
            // Entry 2 lies 16 bytes into the table, and its pointer is 4 bytes further on.
            rom.Set32(0x06800000 + 2 * 8 + 4, sprites[1]);
            for (int i = 0; i < JojoRom.LookupPairs.Length; i++)
                rom.Set8(JojoRom.LookupAddress + (uint)i, JojoRom.LookupPairs[i]);
            for (int i = 0; i < JojoRom.Tile0Data.Length; i++)
                rom.Set8(JojoRom.Tile0Address + (uint)i, JojoRom.Tile0Data[i]);
            foreach (uint s in sprites)
            {
                // SF header: start, CRAM size, tile defs, groups, game lookup address.
                rom.Set16(s, 0x8000);
                rom.Set16(s + 2, 1);
                rom.Set16(s + 4, 1);
                rom.Set16(s + 6, 1);
                // Lookup and tile addresses are stored with 0x400000 added and then halved.
                rom.Set32(s + 8, (JojoRom.LookupAddress + 0x400000) >> 1);
                rom.Set32(s + 12, (JojoRom.Tile0Address + 0x400000) >> 1);
                rom.Set16(s + 16, 15);
                rom.Set8(s + 22, 0x02);
                rom.Set16(s + 26, 0x5000);
            }
            string dir = rom.WriteCombined();
            Core.LoadRom(spec, RomType.COMBINED, dir);
            spec.LoadGuideData();
            spec.Load();

            // PointerIndexes maps each sprite address to the table entries that point to it, so
            // each address has one entry.
            Assert.Equal(new List<int> { 0 }, spec.ParamSprite.PointerIndexes[sprites[0]]);
            Assert.Equal(new List<int> { 2 }, spec.ParamSprite.PointerIndexes[sprites[1]]);
            Assert.Equal(2, spec.ParamSprite.PointerIndexes.Count);
            // MaxSpriteIndex follows the highest table entry in use, which is 2.
            Assert.Equal(2, spec.MaxSpriteIndex);

            Color[] palette = new Color[64];
            // A red ramp in steps of 4 gives each index its own colour.
            for (int i = 0; i < 64; i++)
                palette[i] = Color.FromArgb(255, i * 4, 0, 0);
            // The header of sprite 1 points at JojoRom's tile 0, so it is expected to draw the
            // same pixels as JojoRom's sprite 0.
            AssertPixels((NormalSprite)SpriteHandler.GetSprite(spec, sprites[1]), JojoRom.Sprite0Pixels, palette);
        }
    }
}
