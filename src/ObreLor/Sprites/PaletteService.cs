using System.Drawing;
using ObreLor.GameData;

namespace ObreLor.Sprites
{
    /// <summary>
    /// Reads and writes palettes: 64 colours of one 16-bit word each (0x80 bytes), 5 bits a
    /// channel with red in bits 0-4, green in 5-9 and blue in 10-14. A channel value v reads as
    /// v &lt;&lt; 3, so 31 gives 248; writing keeps the top 5 bits of each channel.
    /// </summary>
    public static class PaletteService
    {
        public const int ColorCount = 64;
        public const int PaletteSize = 0x80;

        public static Color[] GetPalette(GameSpec spec, uint realAddress)
        {
            Color[] palette = new Color[ColorCount];
            for (int i = 0; i < ColorCount; i++)
            {
                ushort data = spec.Data.Get16(realAddress, i * 2);
                palette[i] = Color.FromArgb(255, (data & 0x1F) << 3, ((data >> 5) & 0x1F) << 3, ((data >> 10) & 0x1F) << 3);
            }
            return palette;
        }

        public static void SetPalette(GameSpec spec, uint realAddress, Color[] palette)
        {
            for (int i = 0; i < ColorCount; i++)
            {
                Color c = palette[i];
                spec.Data.Set16(realAddress + (uint)(i * 2), (ushort)((c.R >> 3) | ((c.G >> 3) << 5) | ((c.B >> 3) << 10)));
            }
        }

        /// <summary>
        /// Reads the palettes of a 12-byte palette map entry: game offset (real + 0x400000),
        /// destination, byte length. A length of 0x200 gives 4 palettes.
        /// </summary>
        public static Color[][] GetPalettesFromRom(GameSpec spec, uint mapEntryAddress)
        {
            uint realAddress = spec.Data.Get32(mapEntryAddress, 0) - 0x400000;
            int count = (int)(spec.Data.Get32(mapEntryAddress, 8) / PaletteSize);
            Color[][] palettes = new Color[count][];
            for (int i = 0; i < count; i++)
            {
                palettes[i] = GetPalette(spec, realAddress + (uint)(i * PaletteSize));
            }
            return palettes;
        }
    }
}
