/*
 * Reads 21 binary pallet files from a directory and turns them into nested colour arrays indexed
 * by unit, then a two-way set, then seven colour options, then 64 colours. Each public entry point
 * only picks one of two file-name patterns, and the shared loader reads the files and decodes
 * every 16-bit value into an opaque Color. The path is joined to file names by plain
 * concatenation, so it must end with a directory separator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;


namespace ObreLor.Misc
{
    public static class DCPalletHandler
    {
        /// <summary>
        /// These three sizes fix both the array shape and the bytes read from each file: 7 * 64 * 2
        /// = 0x380 bytes, starting at offset 0x380.
        /// </summary>
        const int unitCount = 21;
        const int colorCount = 7;
        const int numIndexes = 64;

        /// <summary>
        /// Produces names with a two-digit unit number, for example PL03PL.BIN for unit 3.
        /// </summary>
        const string format = "PL{0:D2}PL.BIN";
        const string formatM = "PL{0:D2}PLM.BIN";


        public static Color[][][][] GetExtraPallets(string path)
        {
            return GetExtraPallets(path, GetFileNames());
        }

        public static Color[][][][] GetExtraPalletsM(string path)
        {
            return GetExtraPallets(path, GetFileNamesM());
        }

        /// <summary>
        /// Each file must hold at least 0x700 bytes, or the indexing below throws
        /// IndexOutOfRangeException.
        /// </summary>
        static Color[][][][] GetExtraPallets(string path, string[] filenames)
        {
            byte[][] dataBlock = GetData(path, filenames);

            Color[][][][] returnBlock = new Color[unitCount][][][];

            for (int i = 0; i < unitCount; i++)
            {
                Color[][][] unitBlock = new Color[2][][];

                for (int j = 0; j < 2; j++)
                {
                    // The position is set here, inside the j loop, so each of the two blocks for a
                    // unit decodes from offset 0x380 onward.
                    UInt32 addressPosition = 0x380;

                    Color[][] groupBlock = new Color[colorCount][];

                    for (int k = 0; k < colorCount; k++)
                    {
                        Color[] colorGroup = new Color[numIndexes];

                        for (int l = 0; l < numIndexes; l++)
                        {
                            // Values are little-endian: bytes 0x1F, 0x7C give 0x7C1F.
                            UInt16 currData = dataBlock[i][addressPosition];
                            currData |= (UInt16)(dataBlock[i][addressPosition + 1] << 8);

                            colorGroup[l] = ConvertData(currData);

                            addressPosition += 2;
                        }

                        groupBlock[k] = colorGroup;
                    }

                    unitBlock[j] = groupBlock;
                }

                returnBlock[i] = unitBlock;
            }


            return returnBlock;
        }

        /// <summary>
        /// Every file is read in full before any decoding starts, so a missing file throws before
        /// any colours are built.
        /// </summary>
        static byte[][] GetData(string path, string[] filenames)
        {
            byte[][] dataBlock = new byte[unitCount][];

            for (int i = 0; i < unitCount; i++)
            {
                int currIndex = i;
                // Unit 15 has no file of its own here and gets the bytes of file 14.
                if (currIndex == 15)
                {
                    currIndex = 14;
                }
            
                dataBlock[i] = File.ReadAllBytes(path + filenames[currIndex]);
            }

            return dataBlock;
        
        }

        /// <summary>
        /// Splits a 15-bit value into three 5-bit fields, red in bits 10 to 14, green in 5 to 9 and
        /// blue in 0 to 4, and ignores bit 15.
        /// </summary>
        static Color ConvertData(UInt16 data)
        {
            int red = data >> 10;
            int green = data >> 5;
            int blue = data;

            // Shifting left by 3 maps 0..31 onto 0..248. For 0x7C1F, red is 0x1F and becomes 248,
            // green is 0 and blue is 0x1F and becomes 248.
            red = (red & 0x1F) << 3;
            green = (green & 0x1F) << 3;
            blue = (blue & 0x1F) << 3;

            return Color.FromArgb(255, red, green, blue);
        }

        /// <summary>
        /// Builds one name for each unit number from 0 to 20, in order, so array index equals unit
        /// number.
        /// </summary>
        static string[] GetFileNames(string srcFormat)
        {
            List<string> names = new List<string>();

            for (int i = 0; i < unitCount; i++)
                names.Add(String.Format(srcFormat, i));

            return names.ToArray();
        
        }

        static string[] GetFileNames()
        {
            return GetFileNames(format);
        }

        static string[] GetFileNamesM()
        {
            return GetFileNames(formatM);
        }

    }
}
