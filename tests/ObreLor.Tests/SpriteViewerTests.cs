using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObreLor.Controls;
using ObreLor.Forms.Base;
using ObreLor.Forms.Sprites;
using ObreLor.GameData;
using ObreLor.Project;
using ObreLor.Sprites;
using ObreLor.User;
using Xunit;

namespace ObreLor.Tests
{
    [Collection("Globals")]
    public class SpriteViewerTests
    {
        private static void AssertDrawn(Bitmap bitmap, byte[] pixels, Color[] palette)
        {
            Assert.Equal(16, bitmap.Width);
            Assert.Equal(16, bitmap.Height);
            for (int i = 0; i < 256; i++)
                Assert.Equal(palette[pixels[i]].ToArgb(), bitmap.GetPixel(i % 16, i / 16).ToArgb());
        }

        [Fact]
        public void TheViewerListsGroupZerosSpritesAndDrawsTheChosenOneWithTheGroupPalette()
        {
            GameJJBA spec = new JojoRom().Load();
            var viewer = (FormSpriteViewer)FormDriver.Open(GameType.GameJJBA, GameFormType.ViewSprites);
            try
            {
                Assert.Equal(spec.SpriteGroups.Count, FormDriver.Get<ComboBox>(viewer, "cbSpriteGroups").Items.Count);
                Assert.Equal(2, FormDriver.Get<SpriteSelector>(viewer, "spriteSelector").Tiles.Count);

                Color[] palette = PaletteService.GetPalette(spec, JojoRom.PaletteAddress);
                var preview = FormDriver.Get<PictureBox>(viewer, "pbPreview");
                // The first sprite is shown on opening; a tile click shows the second.
                AssertDrawn((Bitmap)preview.Image, JojoRom.Sprite0Pixels, palette);

                FormDriver.Raise(FormDriver.Get<SpriteSelector>(viewer, "spriteSelector"), "OnTileIndexChanged", 1, "");
                AssertDrawn((Bitmap)preview.Image, JojoRom.Sprite1Pixels, palette);
                Assert.NotEqual(palette[0].ToArgb(), palette[9].ToArgb());

                // A double-click opens the sprite editor on its first tile group, here with one
                // palette per colour and so no colour codes.
                FormDriver.Raise(FormDriver.Get<SpriteSelector>(viewer, "spriteSelector"), "OnDoubleClickTile", 1, "");
                var editor = viewer.MdiParent.MdiChildren.OfType<ViewSpriteExtended>().Single();
                IntPtr handle = editor.Handle;
                Assert.Equal(0, FormDriver.Get<ComboBox>(editor, "cbGroup").SelectedIndex);
                Assert.Empty(FormDriver.Get<ComboBox>(editor, "cbColorCode").Items);
                editor.Close();
            }
            finally
            {
                viewer.Close();
            }
        }

        [Fact]
        public void AFlipMadeInTheSpriteEditorIsInTheSpriteDefinitionAfterSaveAndReload()
        {
            var rom = new JojoRom();
            // Unit 0's main palettes, two per colour, so the editor has colour codes 00 and 01.
            rom.Rom.Set32(JojoRom.PaletteTable, 0x00220000 + 0x400000);
            rom.Rom.Set32(JojoRom.PaletteTable + 4, 10 * 0x80);
            // An even stored CRAM size, which the 2n-1 setter could not write back.
            rom.Rom.Set16(JojoRom.Sprite0Address + 6, 2);
            GameJJBA spec = rom.Load();
            var viewer = (FormSpriteViewer)FormDriver.Open(GameType.GameJJBA, GameFormType.ViewSprites);
            try
            {
                // Double-clicking sprite 0 opens the editor on it, with its first tile group chosen.
                FormDriver.Raise(FormDriver.Get<SpriteSelector>(viewer, "spriteSelector"), "OnDoubleClickTile", 0, "");
                var editor = viewer.MdiParent.MdiChildren.OfType<ViewSpriteExtended>().Single();
                IntPtr handle = editor.Handle;
                Assert.Equal(0, FormDriver.Get<ComboBox>(editor, "cbGroup").SelectedIndex);

                FormDriver.Get<CheckBox>(editor, "chkFlipX").Checked = true;
                // Closing the editor writes the staged sprite back; then File › Save.
                editor.Close();
                Core.SaveRom(GameType.GameJJBA, ProjectType.Game, true);
            }
            finally
            {
                viewer.Close();
            }

            // Loaded again as JojoRom.Load does (no nested actions in the guide).
            var reloaded = new GameJJBA(ProjectType.Game);
            Core.LoadRom(reloaded, RomType.COMBINED, spec.LoadedPath);
            reloaded.LoadGuideData();
            var nested = new Dictionary<int, List<uint>>();
            for (int u = 0; u < reloaded.UnitSpec.TotalUnitCount; u++)
                nested[u] = new List<uint>();
            ((GuideNestedAction)reloaded.GuideMaster.GetGuide("GuideNestedAction")).NestedActionMap = nested;
            reloaded.Load();

            NormalSpriteDef def = reloaded.SpriteGroups[0].GetSprite(0);
            Assert.Equal(1, def.Groups[0].FlipHorizontal);
            Assert.Equal(0, def.Groups[0].FlipVertical);
            Assert.Equal(2, def.SpriteHeader.CRamSize);
            Assert.Equal(0, reloaded.SpriteGroups[0].GetSprite(1).Groups[0].FlipHorizontal);
        }
    }
}
