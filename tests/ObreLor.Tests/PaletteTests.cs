/*
 * Drives the character palette workshops of two games through their own controls and checks what
 * lands in the loaded ROM data and the palette descriptions. The 3rd Strike tests build a
 * synthetic ROM with one palette and a one-tile preview sprite, open the workshop on it, then set
 * a colour or load an .act file and read the 16-bit words back. The JoJo tests start from a
 * workshop holding the description "Unit" with group "Group", add palettes by offset through the
 * Add dialogs and sprites through the sprite selector, and check exports, imports, removals, drags
 * and a refused offset. Dialogs and message boxes are answered by FormDriver handlers set before
 * the click that brings them up. Every test closes the workshop in a finally block, along with any
 * viewer it opened.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using ObreLor.Controls;
using ObreLor.Forms;
using ObreLor.Forms.Base;
using ObreLor.Forms.Palettes.Jojo;
using ObreLor.GameData;
using ObreLor.Project;
using ObreLor.Sprites;
using Xunit;

namespace ObreLor.Tests
{
    [Collection("Globals")]
    public class PaletteTests
    {
        /// <summary>
        /// ROM address of the 3rd Strike test palette: 64 colour words are written here and read
        /// back through PaletteService.
        /// </summary>
        private const uint SfPalette = 0x00200000;

        /// <summary>
        /// A 3rd Strike ROM whose first character has, in palette group 0, colour bank 0, one
        /// primary definition: a single palette at SfPalette (colour i = word i * 0x421 & 0x7FFF),
        /// and whose default sprite (the preview) is one 16x16 tile as in SpritesTests. The
        /// workshop opens on it.
        /// </summary>
        private static FormModifyCharacterPalette OpenThirdStrikeWorkshop(out Game3S spec)
        {
            // The spec is handed out before loading so the caller can read its Data and compare
            // the palette words.
            spec = new Game3S(ProjectType.Game);
            var rom = new SyntheticRom(spec);
            // The game's pointer to the palette definitions of palette group 0.
            rom.Set32(spec.UnitSpecSF.UnitPalettePointers[0], spec.UnitSpecSF.UnitPaletteAddressOffset);
            // The character 0 definition entry gets three words at entry, entry + 4 and entry + 8;
            // the first points at SfPalette, stored with 0x400000 added.
            uint entry = spec.UnitSpecSF.GetCharacterUnitPaletteOffset(0);
            rom.Set32(entry, SfPalette + 0x400000);
            rom.Set32(entry + 4, 0);
            rom.Set32(entry + 8, 0x80);
            // Word i is i * 0x421 masked to 15 bits; for i = 5 that is 0x14A5, so every colour
            // differs and a changed one can be told apart.
            for (int i = 0; i < 64; i++)
                rom.Set16(SfPalette + (uint)(i * 2), (ushort)((i * 0x421) & 0x7FFF));

            const uint sprite = 0x06880000;
            // The table entry for the first character's default sprite ID sits at 0x06800000 + ID
            // * 8, and its second word gets the header address.
            rom.Set32(0x06800000 + (uint)(spec.UnitSpecSF.DefaultSpriteIDs[0] * 8) + 4, sprite);
            for (int i = 0; i < JojoRom.LookupPairs.Length; i++)
                rom.Set8(JojoRom.LookupAddress + (uint)i, JojoRom.LookupPairs[i]);
            for (int i = 0; i < JojoRom.Tile0Data.Length; i++)
                rom.Set8(JojoRom.Tile0Address + (uint)i, JojoRom.Tile0Data[i]);
            // Header fields for a single 16x16 tile; the lookup and tile data addresses at +8 and
            // +12 are stored with 0x400000 added and then halved.
            rom.Set16(sprite, 0x8000);
            rom.Set16(sprite + 2, 1);
            rom.Set16(sprite + 4, 1);
            rom.Set16(sprite + 6, 1);
            rom.Set32(sprite + 8, (JojoRom.LookupAddress + 0x400000) >> 1);
            rom.Set32(sprite + 12, (JojoRom.Tile0Address + 0x400000) >> 1);
            rom.Set16(sprite + 16, 15);
            rom.Set8(sprite + 22, 0x02);
            rom.Set16(sprite + 26, 0x5000);

            // The order matters: ROM data, then guide data, then Load, then SetGameSpec, so the
            // spec is complete and registered before FormDriver opens its workshop.
            Core.LoadRom(spec, RomType.COMBINED, rom.WriteCombined());
            spec.LoadGuideData();
            spec.Load();
            Globals.SetGameSpec(spec);
            var shop = (FormModifyCharacterPalette)FormDriver.Open(GameType.Game3S, GameFormType.ModifyCharacterPalette);

            // The definition is chosen in the list as a click does (Mono's list reports selections
            // only once it has its window).
            var list = FormDriver.Get<ListView>(shop, "lvPaletteDef");
            // Reading Handle creates the window. Clearing and then setting Selected makes a change
            // the list reports even if item 0 was already selected.
            IntPtr handle = list.Handle;
            list.Items[0].Selected = false;
            list.Items[0].Selected = true;
            return shop;
        }

        /// <summary>Closes the workshop and the sprite viewer it opened for its preview.</summary>
        private static void CloseThirdStrikeWorkshop(Form shop)
        {
            shop.Close();
            // LoadGameForm hands back the sprite viewer the preview opened, so it is closed as
            // well and the next test finds no form left over.
            FormCore.LoadGameForm(GameType.Game3S, ProjectType.Game, GameFormType.SpriteViewer).Close();
        }

        [Fact]
        public void AColourSetInTheThirdStrikeWorkshopIsWrittenAsA16BitWordIntoThePalette()
        {
            Game3S spec;
            var shop = OpenThirdStrikeWorkshop(out spec);
            try
            {
                var control = FormDriver.Get<PaletteControl>(shop, "paletteControl");
                // The control starts on the palette read from SfPalette, so the right definition
                // was selected.
                Assert.Equal(PaletteService.GetPalette(spec, SfPalette), control.Palette);

                // Set Color, a click on colour 5 (row 0, column 5), then red to 31.
                FormDriver.Get<RadioButton>(shop, "rbSetColor").Checked = true;
                // Eight cells per row: a client width of 161 gives cell = 20, so the click lands
                // at (110, 10), in the middle of column 5 of row 0.
                int cell = (control.ClientSize.Width - 1) / 8;
                FormDriver.Call(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5 * cell + cell / 2, cell / 2, 0));
                // Moving the red track bar writes at once; no save is needed before reading Data.
                FormDriver.Get<TrackBar>(shop, "trackRed").Value = 31;

                ushort old = (ushort)((5 * 0x421) & 0x7FFF);
                // Colour 5 is at byte offset 10. Its old word 0x14A5 keeps every bit but the low
                // five, which red sets to 31, giving 0x14BF.
                Assert.Equal((ushort)((old & ~0x1F) | 31), spec.Data.Get16(SfPalette + 10));
                // Only the selected colour changes.
                Assert.Equal((ushort)((6 * 0x421) & 0x7FFF), spec.Data.Get16(SfPalette + 12));

                // The next definition has no palette: there is none to clear or isolate.
                var buttons = new[] { "btnClearPalette", "btnIsolate", "btnClearDef" }.Select(x => FormDriver.Get<Button>(shop, x));
                // With a palette selected, all three buttons are enabled; selecting item 1, which
                // has no palette, disables them.
                Assert.All(buttons, x => Assert.True(x.Enabled));
                var list = FormDriver.Get<ListView>(shop, "lvPaletteDef");
                list.Items[0].Selected = false;
                list.Items[1].Selected = true;
                Assert.All(buttons, x => Assert.False(x.Enabled));
            }
            finally
            {
                CloseThirdStrikeWorkshop(shop);
            }
        }

        [Fact]
        public void AnActFileLoadedInTheThirdStrikeWorkshopSetsThePalettesColours()
        {
            Game3S spec;
            var shop = OpenThirdStrikeWorkshop(out spec);
            // A Guid in the name keeps this temp file apart from any other run's.
            string file = Path.Combine(Path.GetTempPath(), "obrelor-" + Guid.NewGuid().ToString("N") + ".act");
            try
            {
                var colours = new Color[64];
                for (int i = 0; i < 64; i++)
                    colours[i] = Color.FromArgb(255, 255 - i, i * 4, 128);
                // Distinct colours per index, so a colour written to the wrong slot would fail the
                // comparison.
                SpriteCreator.PaletteFile.Save(file, colours);

                // The file is chosen before the click that asks for it.
                FormDriver.ChooseFile(file);
                FormDriver.Click(FormDriver.Get<Button>(shop, "btnLoadPalette"));

                Color[] written = PaletteService.GetPalette(spec, SfPalette);
                for (int i = 0; i < 64; i++)
                    Assert.Equal(Color.FromArgb(255, colours[i].R & 0xF8, colours[i].G & 0xF8, colours[i].B & 0xF8), written[i]);
            }
            finally
            {
                CloseThirdStrikeWorkshop(shop);
                File.Delete(file);
            }
        }

        /// <summary>
        /// Opens the JoJo workshop and, through its own buttons, adds a description "Unit" with
        /// one reference group "Group".
        /// </summary>
        private static UnitPaletteWorkshop OpenJojoWorkshop(GameJJBA spec)
        {
            // Each name is entered before the button whose prompt takes it.
            var shop = (UnitPaletteWorkshop)FormDriver.Open(GameType.GameJJBA, GameFormType.ModifyCharacterPalette);
            FormDriver.Enter("Unit");
            FormDriver.Click(FormDriver.Get<Button>(shop, "btnAddNewDesc"));
            FormDriver.Enter("Group");
            FormDriver.Click(FormDriver.Get<Button>(shop, "btnAddRefGroup"));
            return shop;
        }

        /// <summary>Opens Add › Add By Specific Offset, types the offset in hex and hands over the dialog.</summary>
        private static void AddBySpecificOffset(UnitPaletteWorkshop shop, uint offset, Action<NewPaletteSpecific> then)
        {
            // Both handlers are registered before the click that brings their dialog up: the
            // selector one first, and inside it the specific offset one before btnSpecific.
            FormDriver.When<NewPaletteSelector>(selector =>
            {
                FormDriver.When<NewPaletteSpecific>(dialog =>
                {
                    // The offset is typed as hex text, as a user would type it into the BitEdit.
                    FormDriver.Get<BitEdit>(dialog, "tbOffset").Text = offset.ToString("X");
                    then(dialog);
                });
                FormDriver.Click(FormDriver.Get<Button>(selector, "btnSpecific"));
            });
            FormDriver.Click(FormDriver.Get<Button>(shop, "btnAddPalette"));
        }

        private static void CloseConfirming(Form form)
        {
            // Closing the JoJo workshop asks for confirmation; Yes is set up before Close so it
            // does not block.
            FormDriver.AnswerMessageBox(DialogResult.Yes);
            form.Close();
        }

        [Fact]
        public void AJojoPaletteAddedBySpecificOffsetWithASpriteComesBackFromExportAndImport()
        {
            GameJJBA spec = new JojoRom().Load();
            var descriptions = spec.UnitSpec.PaletteDescriptions;
            string file = Path.Combine(Path.GetTempPath(), "obrelor-" + Guid.NewGuid().ToString("N") + ".json");
            var shop = OpenJojoWorkshop(spec);
            try
            {
                // OK at once: the palette at JojoRom.PaletteAddress becomes the first ref of
                // "Group".
                AddBySpecificOffset(shop, JojoRom.PaletteAddress, x => FormDriver.Click(FormDriver.Get<Button>(x, "btnOK")));

                PaletteDescription added = descriptions.Last();
                Assert.Equal("Unit", added.Tag);
                Assert.Equal("Group", added.GetGroup(0).Tag);
                Assert.Equal(JojoRom.PaletteAddress, added.GetGroup(0).GetRef(0).ExternRef);
                Assert.Equal(PaletteService.GetPalette(spec, JojoRom.PaletteAddress), FormDriver.Get<PaletteControl>(shop, "paletteControl").Palette);

                // Sprites › Add: the dialog shows the first group's two sprites; a double-click
                // adds the second to the palette.
                int tiles = -1;
                FormDriver.When<FormSelectSprite>(x =>
                {
                    var selector = FormDriver.Get<SpriteSelector>(x, "spriteSelector");
                    tiles = selector.Tiles.Count;
                    // Index 1 is the second of the first group's two sprites, so the stored
                    // SpriteRef below must have SpriteNum 1.
                    FormDriver.Raise(selector, "OnDoubleClickTile", 1, "");
                });
                FormDriver.Click(FormDriver.Get<Button>(shop, "btnAddSprite"));
                Assert.Equal(2, tiles);
                SpriteRef sprite = added.GetGroup(0).GetRef(0).SpriteRefs.Single();
                Assert.Equal(0, sprite.GroupNum);
                Assert.Equal(1, sprite.SpriteNum);

                int count = descriptions.Count;
                // The serialized form from before the export is what the imported copies must
                // match.
                string exported = JsonConvert.SerializeObject(descriptions);

                FormDriver.ChooseFile(file);
                // The export's message box is answered OK.
                FormDriver.AnswerMessageBox(DialogResult.OK);
                FormDriver.Click(FormDriver.Get<ToolStripMenuItem>(shop, "exportDescriptionsToolStripMenuItem"));
                Assert.True(File.Exists(file));

                FormDriver.ChooseFile(file);
                FormDriver.When<ObreLor.Forms.FormImportPaletteDescription>(x => FormDriver.Click(FormDriver.Get<Button>(x, "btnOK")));
                FormDriver.Click(FormDriver.Get<ToolStripMenuItem>(shop, "importPaletteDescriptionsToolStripMenuItem"));

                // Every description comes back once more, after the existing ones, and in the unit list.
                Assert.Equal(2 * count, descriptions.Count);
                // The imported copies are appended after the existing descriptions and serialize
                // the same as the originals did.
                Assert.Equal(exported, JsonConvert.SerializeObject(descriptions.Skip(count)));
                // The unit combo box lists every description, so it doubles as well.
                Assert.Equal(2 * count, FormDriver.Get<ComboBox>(shop, "cbUnit").Items.Count);
            }
            finally
            {
                CloseConfirming(shop);
                File.Delete(file);
            }
        }

        [Fact]
        public void AJojoSpriteAddedAfterOneWasPickedJoinsThePalettesSpritesAndRemoveSpriteTakesTheSelectedOneOff()
        {
            GameJJBA spec = new JojoRom().Load();
            var shop = OpenJojoWorkshop(spec);
            try
            {
                AddBySpecificOffset(shop, JojoRom.PaletteAddress, x => FormDriver.Click(FormDriver.Get<Button>(x, "btnOK")));
                var sprites = FormDriver.Get<ListBox>(shop, "lbSprites");
                for (int i = 0; i < 3; i++)
                {
                    // Sprites › Add (the first group's sprite i % 2), then the first sprite picked in the list.
                    FormDriver.When<FormSelectSprite>(x => FormDriver.Raise(FormDriver.Get<SpriteSelector>(x, "spriteSelector"), "OnDoubleClickTile", i % 2, ""));
                    FormDriver.Click(FormDriver.Get<Button>(shop, "btnAddSprite"));
                    // Picking the first sprite after each add checks that the next add joins the
                    // list rather than replacing the pick.
                    sprites.SelectedIndex = 0;
                }
                Assert.Equal(3, sprites.Items.Count);

                // Sprites › Remove takes the selected sprite off the list and the viewer, and selects
                // the one before it; the last one goes as well.
                var ref0 = spec.UnitSpec.PaletteDescriptions.Last().GetGroup(0).GetRef(0);
                // The last of three sprites is selected before the first Remove.
                sprites.SelectedIndex = 2;
                FormDriver.Click(FormDriver.Get<Button>(shop, "btnRemoveSprite"));
                // Expected after removing index 2: two items in the list, index 1 selected, and
                // two sprites left in both the ref and the panel's SpriteInfoSet.
                Assert.Equal(new[] { 2, 1, 2, 2 }, new[] { sprites.Items.Count, sprites.SelectedIndex, ref0.SpriteRefs.Count, FormDriver.Get<SpritePanelState>(shop.Panel, "state").SpriteInfoSet.Count });
                sprites.SelectedIndex = 0;
                FormDriver.Click(FormDriver.Get<Button>(shop, "btnRemoveSprite"));
                // Two more Removes empty the list; the second one acts on the only sprite left.
                FormDriver.Click(FormDriver.Get<Button>(shop, "btnRemoveSprite"));
                Assert.Empty(sprites.Items);
            }
            finally
            {
                CloseConfirming(shop);
            }
        }

        [Fact]
        public void AJojoSpriteDraggedBackOntoTheAxisIsStoredThere()
        {
            GameJJBA spec = new JojoRom().Load();
            var shop = OpenJojoWorkshop(spec);
            try
            {
                AddBySpecificOffset(shop, JojoRom.PaletteAddress, x => FormDriver.Click(FormDriver.Get<Button>(x, "btnOK")));
                var first = spec.UnitSpec.PaletteDescriptions.Last().GetGroup(0).GetRef(0);
                // The first pass has no sprite to drag, so it checks the stored default (0, 0).
                // The last pass drags from (10, 5) back to (0, 0), which must be stored too.
                foreach (Point to in new[] { Point.Empty, new Point(10, 5), Point.Empty })
                {
                    // The first sprite's drag (on its layer in the viewer) ends at 'to'; the next
                    // Sprites › Add stores it in the ref.
                    if (first.SpriteRefs.Count > 0)
                        FormDriver.Raise(shop.Panel, "OnSpriteMoveComplete", FormDriver.Get<Dictionary<int, Dictionary<int, int>>>(shop, "layerMapByRef")[0][0], to.X, to.Y);
                    FormDriver.When<FormSelectSprite>(x => FormDriver.Raise(FormDriver.Get<SpriteSelector>(x, "spriteSelector"), "OnDoubleClickTile", 0, ""));
                    FormDriver.Click(FormDriver.Get<Button>(shop, "btnAddSprite"));
                    Assert.Equal(to, new Point(first.SpriteRefs[0].X, first.SpriteRefs[0].Y));
                }
            }
            finally
            {
                CloseConfirming(shop);
            }
        }

        [Fact]
        public void AfterRemovingAJojoPaletteEachRemainingEntryShowsItsOwnPaletteAndTheLastCanGo()
        {
            GameJJBA spec = new JojoRom().Load();
            var shop = OpenJojoWorkshop(spec);
            try
            {
                // Three palettes 0x80 bytes apart: PaletteAddress, + 0x80 and + 0x100.
                for (uint p = 0; p < 3; p++)
                    AddBySpecificOffset(shop, JojoRom.PaletteAddress + p * 0x80, x => FormDriver.Click(FormDriver.Get<Button>(x, "btnOK")));
                var palettes = FormDriver.Get<ComboBox>(shop, "cbPalettes");
                Action removeSelected = () =>
                {
                    // The removal's message box is answered OK before the click that shows it.
                    FormDriver.AnswerMessageBox(DialogResult.OK);
                    FormDriver.Click(FormDriver.Get<Button>(shop, "btnRemovePalette"));
                };

                // Removing the first palette moves the other two up the list, each with its own palette.
                palettes.SelectedIndex = 0;
                removeSelected();
                palettes.SelectedIndex = 1;
                // With the first palette removed, index 0 holds + 0x80 and index 1 holds + 0x100;
                // the control must show that entry's own colours.
                Assert.Equal(PaletteService.GetPalette(spec, JojoRom.PaletteAddress + 0x100), FormDriver.Get<PaletteControl>(shop, "paletteControl").Palette);

                removeSelected();
                palettes.SelectedIndex = 0;
                removeSelected();
                Assert.Empty(palettes.Items);
            }
            finally
            {
                CloseConfirming(shop);
            }
        }

        [Fact]
        public void AJojoPaletteOffsetOutsideTheUserDataIsRefused()
        {
            GameJJBA spec = new JojoRom().Load();
            var shop = OpenJojoWorkshop(spec);
            try
            {
                // 0x80 past the end of the user data, beyond what the offset box accepts.
                uint outside = (uint)spec.UserData.Length + 0x80;
                uint offset = 0;
                AddBySpecificOffset(shop, outside, dialog =>
                {
                    // The offset box (range 0 to the user data length) keeps its last accepted value.
                    offset = dialog.Offset;
                    // Cancelling leaves the option selector open; it is cancelled too.
                    FormDriver.When<NewPaletteSelector>(x => x.DialogResult = DialogResult.Cancel);
                    FormDriver.Click(FormDriver.Get<Button>(dialog, "btnCancel"));
                });

                // The typed offset was not accepted, so the box still holds its starting 0.
                Assert.Equal(0u, offset);
                // Nothing was added: the group has no refs and the palette list stays empty.
                Assert.Equal(0, spec.UnitSpec.PaletteDescriptions.Last().GetGroup(0).Count);
                Assert.Empty(FormDriver.Get<ComboBox>(shop, "cbPalettes").Items);
            }
            finally
            {
                shop.Close();
            }
        }
    }
}
