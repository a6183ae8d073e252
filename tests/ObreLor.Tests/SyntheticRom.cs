using System;
using System.IO;
using ObreLor.GameData;

// The program keeps the loaded games in static state (Globals, the record and sprite hooks), so
// the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ObreLor.Tests
{
    /// <summary>
    /// A game's ROM set built at run time: the plain program and user data are filled through the
    /// game's address map (program from 0x06000000, user from 0) and written out as the game's
    /// files, the program part encrypted with the game's keys.
    /// </summary>
    internal class SyntheticRom
    {
        public readonly GameSpec Spec;
        public readonly byte[] Program;
        public readonly byte[] User;

        public SyntheticRom(GameSpec spec)
        {
            Spec = spec;
            Program = new byte[spec.RomSizeProgram];
            User = new byte[spec.RomSizeUser];
        }

        private byte[] Area(ref uint address)
        {
            if (address >= 0x06000000)
            {
                address -= 0x06000000;
                return Program;
            }
            return User;
        }

        public void Set8(uint address, byte value)
        {
            Area(ref address)[address] = value;
        }

        public void Set16(uint address, ushort value)
        {
            byte[] area = Area(ref address);
            area[address] = (byte)(value >> 8);
            area[address + 1] = (byte)value;
        }

        public void Set32(uint address, uint value)
        {
            Set16(address, (ushort)(value >> 16));
            Set16(address + 2, (ushort)value);
        }

        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "obrelor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir + Path.DirectorySeparatorChar;
        }

        /// <summary>The encrypted program followed by the user data, as one image.</summary>
        public byte[] Image()
        {
            byte[] image = new byte[Program.Length + User.Length];
            Buffer.BlockCopy(Program, 0, image, 0, Program.Length);
            RomEncrypt.MaskRomData(image, Program.Length, Spec.Key1, Spec.Key2);
            Buffer.BlockCopy(User, 0, image, Program.Length, User.Length);
            return image;
        }

        /// <summary>Writes the COMBINED files (10, 20, 30, ...) and returns the folder, ending with a separator.</summary>
        public string WriteCombined(string dir = null)
        {
            dir = dir ?? NewFolder();
            byte[] image = Image();
            int size = Spec.RomSizeCombined;
            string[] names = Spec.GetRomNamesCombinedM();
            for (int k = 0; k < names.Length && k * size < image.Length; k++)
            {
                byte[] file = new byte[size];
                Buffer.BlockCopy(image, k * size, file, 0, size);
                File.WriteAllBytes(dir + names[k], file);
            }
            return dir;
        }

        /// <summary>
        /// Writes the SEPARATED chips (&lt;rom&gt;-simmN.k) and returns the folder. Each run of four
        /// chips makes one combined file's worth of the image, chip .0 holding the first byte of
        /// each 32-bit word, .1 the second and so on (a layout not checked against a real ROM).
        /// </summary>
        public string WriteSeparated(string dir = null)
        {
            dir = dir ?? NewFolder();
            byte[] image = Image();
            int size = Spec.RomSizeSeparated;
            string[] names = Spec.GetRomNamesSeparatedM();
            for (int k = 0; k < names.Length && k * size < image.Length; k++)
            {
                int start = (k / 4) * size * 4 + k % 4;
                byte[] file = new byte[size];
                for (int i = 0; i < size; i++)
                    file[i] = image[start + i * 4];
                File.WriteAllBytes(dir + names[k], file);
            }
            return dir;
        }
    }
}
