/*
 * Checks ROM loading and saving across layouts. A marked ROM is written as a combined or split
 * folder, loaded, edited and saved in each layout, and then read back by fresh specs. AssertMarks
 * checks four words at the ends of the program and user data, so every file of a layout must land
 * in place. Further tests cover the Game3S split list, CheckDirectory on an incomplete folder, and
 * RomData's address map. Each folder is registered through Track, and Dispose removes them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ObreLor.Data;
using ObreLor.GameData;
using ObreLor.Project;
using Xunit;

namespace ObreLor.Tests
{
    [Collection("Globals")]
    public class RomDataTests : IDisposable
    {
        private readonly List<string> folders = new List<string>();

        /// <summary>
        /// Records the folder for deletion and returns it, so the writer calls can be wrapped
        /// inline.
        /// </summary>
        private string Track(string dir)
        {
            folders.Add(dir);
            return dir;
        }

        public void Dispose()
        {
            foreach (string dir in folders)
                Directory.Delete(dir, true);
        }

        /// <summary>A JoJo ROM with known words at the ends of the program and user data.</summary>
        private static SyntheticRom MarkedRom(GameSpec spec)
        {
            var rom = new SyntheticRom(spec);
            rom.Set32(0x06000100, 0x12345678);      // file 10 / simm1
            rom.Set32(0x06FFFFFC, 0x9ABCDEF0);      // end of file 20 / simm2
            rom.Set16(0x00000002, 0xBEEF);          // file 30 / simm3.0-3.3
            rom.Set8((uint)spec.RomSizeUser - 1, 0x5A); // last user file
            return rom;
        }

        private static void AssertMarks(GameSpec spec)
        {
            Assert.Equal(0x12345678u, spec.Data.Get32(0x06000100));
            Assert.Equal(0x9ABCDEF0u, spec.Data.Get32(0x06FFFFFC));
            Assert.Equal((ushort)0xBEEF, spec.Data.Get16(0x00000002));
            Assert.Equal((byte)0x5A, spec.Data.Get8((uint)spec.RomSizeUser - 1));
        }

        [Fact]
        public void LoadingACombinedFolderDecryptsTheProgram()
        {
            var spec = new GameJJBA(ProjectType.Game);
            string dir = Track(MarkedRom(spec).WriteCombined());

            // Combined folders hold the encrypted program; loading decrypts it, so the marked
            // words read back as written.
            Core.LoadRom(spec, RomType.COMBINED, dir);

            AssertMarks(spec);
            Assert.Equal(RomType.COMBINED, spec.LoadedRomType);
            Assert.Equal(dir, spec.LoadedPath);
        }

        [Fact]
        public void SaveAsCombinedSplitAndDecryptedWriteWhatLoadsBack()
        {
            var spec = new GameJJBA(ProjectType.Game);
            // Boot passes NONE for a folder without a configured type: read as COMBINED.
            spec.Data.LoadRomData(Track(MarkedRom(spec).WriteCombined()), RomType.NONE);
            spec.Data.Set32(0x06000200, 0xCAFEF00D);
            Globals.SetGameSpec(spec);

            string combined = Track(SyntheticRom.NewFolder());
            string split = Track(SyntheticRom.NewFolder());
            string plain = Track(SyntheticRom.NewFolder());
            // A final argument of true saves encrypted; false writes the decrypted combined layout
            // checked below.
            Core.SaveRom(GameType.GameJJBA, ProjectType.Game, RomType.COMBINED, combined, true);
            Core.SaveRom(GameType.GameJJBA, ProjectType.Game, RomType.SEPARATED, split, true);
            Core.SaveRom(GameType.GameJJBA, ProjectType.Game, RomType.COMBINED, plain, false);

            // Saving encrypts a copy: the loaded program stays plain.
            Assert.Equal(0xCAFEF00Du, spec.Data.Get32(0x06000200));
            // CheckDirectory accepts the split folder just written.
            Assert.True(GameJJBA.CheckDirectory(split, RomType.SEPARATED));

            foreach (var layout in new[] { Tuple.Create(combined, RomType.COMBINED), Tuple.Create(split, RomType.SEPARATED) })
            {
                var again = new GameJJBA(ProjectType.Game);
                Core.LoadRom(again, layout.Item2, layout.Item1);
                AssertMarks(again);
                Assert.Equal(0xCAFEF00Du, again.Data.Get32(0x06000200));
                // Both reloads match the in-memory program byte for byte.
                Assert.True(spec.ProgramData.SequenceEqual(again.ProgramData));
            }

            // "Combined Rom (Decrypted)": file 10 holds the plain program, big-endian.
            byte[] file10 = File.ReadAllBytes(plain + "10");
            // 0x06000200 is 0x200 bytes into the program, so file 10's bytes at 0x200 hold
            // 0xCAFEF00D, most significant byte first.
            Assert.Equal(new byte[] { 0xCA, 0xFE, 0xF0, 0x0D }, file10.Skip(0x200).Take(4).ToArray());
            // File 10 is the first RomSizeCombined bytes of the program.
            Assert.True(file10.SequenceEqual(spec.ProgramData.Take(spec.RomSizeCombined)));
            Globals.ClearGameSpec(GameType.GameJJBA, ProjectType.Game);
        }

        [Fact]
        public void FileSaveWritesBackToTheLoadedSplitFolder()
        {
            var spec = new GameJJBA(ProjectType.Game);
            string dir = Track(MarkedRom(spec).WriteSeparated());
            Core.LoadRom(spec, RomType.SEPARATED, dir);
            AssertMarks(spec);

            spec.Data.Set16(0x00400000, 0x1234);
            Globals.SetGameSpec(spec);
            // This overload takes no path or layout and writes to the folder and layout the spec
            // was loaded from.
            Core.SaveRom(GameType.GameJJBA, ProjectType.Game, true);
            Globals.ClearGameSpec(GameType.GameJJBA, ProjectType.Game);

            var again = new GameJJBA(ProjectType.Game);
            Core.LoadRom(again, RomType.SEPARATED, dir);
            AssertMarks(again);
            // A fresh load from the same folder shows the save rewrote the split files in place.
            Assert.Equal((ushort)0x1234, again.Data.Get16(0x00400000));
        }

        [Fact]
        public void ThirdStrikeSplitListStopsWhenTheUserDataIsFullAndRaisesLoadComplete()
        {
            // Game3S names simm3 to simm7 for 64 MB of user data that simm3 to simm6 fill.
            var spec = new Game3S(ProjectType.Game);
            var rom = new SyntheticRom(spec);
            rom.Set32(0x06000100, 0x0BADF00D);
            rom.Set32((uint)spec.RomSizeUser - 4, 0x600DCAFE);
            // UnitSpec reads its palette table from the first palette pointer once the data is in.
            rom.Set32(spec.UnitSpec.UnitPalettePointers[0], 0x06A00000);
            string dir = Track(rom.WriteSeparated());
            // The writer stops once the user data is full, so simm7 is never written, and
            // CheckDirectory still accepts the folder.
            Assert.False(File.Exists(dir + "sfiii3-simm7.0"));
            Assert.True(Game3S.CheckDirectory(dir, RomType.SEPARATED));

            Core.LoadRom(spec, RomType.SEPARATED, dir);

            Assert.Equal(0x0BADF00Du, spec.Data.Get32(0x06000100));
            Assert.Equal(0x600DCAFEu, spec.Data.Get32((uint)spec.RomSizeUser - 4));
            // UnitPaletteAddressOffset equals the pointer written above, read by UnitSpec once the
            // data was loaded.
            Assert.Equal(0x06A00000u, spec.UnitSpec.UnitPaletteAddressOffset);
        }

        [Fact]
        public void CheckDirectoryRefusesAFolderMissingOneFile()
        {
            var spec = new GameJJBA(ProjectType.Game);
            var rom = new SyntheticRom(spec);
            string dir = Track(rom.WriteCombined());
            // Both layouts are written into one folder, so each check passes before any file is
            // deleted.
            rom.WriteSeparated(dir);
            Assert.True(spec.CheckDirectoryM(dir, RomType.COMBINED));
            Assert.True(spec.CheckDirectoryM(dir, RomType.SEPARATED));

            // Deleting one file from each layout makes each check fail.
            File.Delete(dir + "31");
            File.Delete(dir + "jojoba-simm5.7");

            Assert.False(spec.CheckDirectoryM(dir, RomType.COMBINED));
            Assert.False(spec.CheckDirectoryM(dir, RomType.SEPARATED));
        }

        [Fact]
        public void AddressMapReachesEachAreaBigEndian()
        {
            var spec = new GameJJBA(ProjectType.Game);
            RomData data = spec.Data;

            // The address base picks the area, with 0x00000000 for user, 0x06000000 for program
            // and 0x08000000 for temporary data; each stores words most significant byte first.
            data.Set32(0x00000010, 0x11223344);
            data.Set32(0x06000010, 0x55667788);
            data.Set32(0x08000010, 0x99AABBCC);
            Assert.Equal(new byte[] { 0x11, 0x22, 0x33, 0x44 }, spec.UserData.Skip(0x10).Take(4).ToArray());
            Assert.Equal(new byte[] { 0x55, 0x66, 0x77, 0x88 }, spec.ProgramData.Skip(0x10).Take(4).ToArray());
            Assert.Equal(new byte[] { 0x99, 0xAA, 0xBB, 0xCC }, spec.TempData.Skip(0x10).Take(4).ToArray());
            // The second argument offsets the address: 0x06000014 - 2 = 0x06000012, whose bytes
            // 0x77 0x88 give 0x7788.
            Assert.Equal((ushort)0x7788, data.Get16(0x06000014, -2));

            // RomSizeUser - 1 is still user data, while RomSizeUser and 0x06000000 +
            // RomSizeProgram fall in None; 0x05000000 lies outside every area, so Get8 throws.
            Assert.Equal(RomDataRegion.User, data.GetDataRegion((uint)spec.RomSizeUser - 1));
            Assert.Equal(RomDataRegion.None, data.GetDataRegion((uint)spec.RomSizeUser));
            Assert.Equal(RomDataRegion.None, data.GetDataRegion(0x06000000 + (uint)spec.RomSizeProgram));
            Assert.Equal(RomDataRegion.Temporary, data.GetDataRegion(0x08000000));
            Assert.Throws<ArgumentOutOfRangeException>(() => data.Get8(0x05000000));

            // Pointer lists end with (and include) the first 0xFFFFFFFF.
            data.Set32(0x06000020, 0x06000100);
            data.Set32(0x06000024, 0xFFFFFFFF);
            Assert.Equal(new uint[] { 0x06000100, 0xFFFFFFFF }, data.GetAddressList(0x06000020));

            // CopyBlock copies 4 bytes from program to temporary data, and ChangePointers writes
            // 0x06000040 into each listed address, in program and user data alike.
            data.CopyBlock(0x06000010, 0x08000100, 4);
            data.ChangePointers(0x06000040, 0, new uint[] { 0x06000030, 0x00000030 });
            Assert.Equal(0x55667788u, data.Get32(0x08000100));
            Assert.Equal(0x06000040u, data.Get32(0x06000030));
            Assert.Equal(0x06000040u, data.Get32(0x00000030));
        }
    }
}
