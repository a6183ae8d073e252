using System;
using System.Collections.Generic;

namespace SpriteCreator
{
    /// <summary>
    /// Encodes pixels into the tile data codes that ObreLor.Sprites.Sprite.DoCharDMA expands:
    /// a literal pixel (0-0x3F), 0x40 | (n - 1) to repeat the last literal n times (n up to 64),
    /// and 0x80 | code for a byte pair held in the 0x100-byte lookup block (entry code at byte
    /// code * 2). Pair keys are big-endian: first byte in the high half.
    /// </summary>
    public static class ImageConverter
    {
        /// <summary>
        /// Encodes pixels as literals and repeats; with useLookup and a pair map, pairs in the map
        /// are then replaced by their codes.
        /// </summary>
        public static byte[] ProduceTile(byte[] pixels, Dictionary<UInt16, byte> pairToCode, bool useLookup)
        {
            List<byte> data = new List<byte>();
            int i = 0;
            while (i < pixels.Length)
            {
                byte pixel = pixels[i];
                data.Add(pixel);
                i++;

                int run = 0;
                while (i < pixels.Length && pixels[i] == pixel)
                {
                    run++;
                    i++;
                }
                // Runs longer than 64 take several repeat codes.
                while (run > 0)
                {
                    int count = Math.Min(run, 64);
                    data.Add((byte)(0x40 | (count - 1)));
                    run -= count;
                }
            }

            if (useLookup && pairToCode != null)
            {
                CompleteData(ref data, pairToCode);
            }
            return data.ToArray();
        }

        /// <summary>
        /// Adds the 128 pairs of a lookup block to the map (code = entry index). A pair already in
        /// the map keeps its code.
        /// </summary>
        public static void GetLookupIndexes(byte[] lookupBlock, ref Dictionary<UInt16, byte> pairToCode)
        {
            for (int i = 0; i < 128; i++)
            {
                ushort key = (ushort)((lookupBlock[i * 2] << 8) | lookupBlock[i * 2 + 1]);
                if (!pairToCode.ContainsKey(key))
                {
                    pairToCode[key] = (byte)i;
                }
            }
        }

        /// <summary>
        /// Replaces, from the start, each byte pair found in the map by its 0x80 | code byte.
        /// </summary>
        public static void CompleteData(ref List<byte> data, Dictionary<UInt16, byte> pairToCode)
        {
            List<byte> result = new List<byte>();
            int i = 0;
            while (i < data.Count)
            {
                if (i + 1 < data.Count)
                {
                    ushort key = (ushort)((data[i] << 8) | data[i + 1]);
                    if (pairToCode.ContainsKey(key))
                    {
                        result.Add((byte)(0x80 | pairToCode[key]));
                        i += 2;
                        continue;
                    }
                }
                result.Add(data[i]);
                i++;
            }
            data = result;
        }

        /// <summary>
        /// Pads with zero bytes to a multiple of 16, the unit of tile data lengths. Bytes past the
        /// decoded length are never read.
        /// </summary>
        public static void RoundBytes(ref List<byte> data)
        {
            while (data.Count % 16 != 0)
            {
                data.Add(0);
            }
        }
    }
}
