using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObreLor.Forms;
using ObreLor.Forms.Base;
using ObreLor.GameData;
using ObreLor.Project;
using ObreLor.Sprites;
using Xunit;

namespace ObreLor.Tests
{
    [Collection("Globals")]
    public class GameModsTests
    {
        /// <summary>Every tile of every sprite, decoded the way the game's CHAR DMA does.</summary>
        private static List<byte[]> DecodeAllSprites(GameSpec spec)
        {
            var tiles = new List<byte[]>();
            foreach (SpriteGroup group in spec.SpriteGroups)
            {
                for (int i = 0; i < group.Count; i++)
                {
                    NormalSpriteDef sprite = group.GetSprite(i);
                    if (sprite == null)
                        continue;
                    foreach (TileDef td in sprite.TileData)
                    {
                        byte[] pixels = new byte[td.RealLength];
                        Sprite.DoCharDMA(spec.Data, sprite.RealLookupAddress, pixels.Length, pixels, td.RealSource, 0, td.RealLength);
                        tiles.Add(pixels);
                    }
                }
            }
            return tiles;
        }

        [Fact]
        public void CombineTileUsageIsOfferedAndSharesEqualTilesWithoutChangingAnySprite()
        {
            MainWindow.Start();
            var rom = new JojoRom();
            // Sprite 1 gets its own copy of sprite 0's tile data: two blocks to combine.
            for (int i = 0; i < JojoRom.Tile0Data.Length; i++)
                rom.Rom.Set8(JojoRom.Tile1Address + (uint)i, JojoRom.Tile0Data[i]);
            GameJJBA spec = MainWindow.Open(rom.Rom.WriteCombined(), RomType.COMBINED);

            // Tools › Game Modifications: one button per mod; Free Up Space needs the original ROM.
            var form = (FormGameModification)FormDriver.Open(GameType.GameJJBA, GameFormType.GameModification);
            Button[] buttons = form.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().ToArray();
            Assert.Equal(new[] { "Combine Tile Usage", "Free Up Space" }, buttons.Select(x => x.Text));
            Assert.True(buttons[0].Enabled);
            Assert.False(buttons[1].Enabled);

            List<byte[]> before = DecodeAllSprites(spec);
            Assert.Equal(JojoRom.Sprite0Pixels, before[0]);
            Assert.Equal(JojoRom.Sprite0Pixels, before[1]);

            // What the Combine Tile Usage button runs (before its "Complete!" message).
            spec.ModActions.Single(x => x.Item1 == buttons[0].Text).Item3(spec);
            form.Close();

            Assert.Equal(before, DecodeAllSprites(spec));
            TileDef tile0 = spec.SpriteGroups[0].GetSprite(0).TileData[0];
            TileDef tile1 = spec.SpriteGroups[0].GetSprite(1).TileData[0];
            Assert.Equal(tile0.RealSource, tile1.RealSource);
            // The shared source is written back into both sprite definitions in the ROM.
            Assert.Equal(spec.Data.Get32(JojoRom.Sprite0Address + 12), spec.Data.Get32(JojoRom.Sprite1Address + 12));
        }
    }
}
