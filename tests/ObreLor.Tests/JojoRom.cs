using System;
using System.Collections.Generic;
using ObreLor.GameData;
using ObreLor.Project;
using ObreLor.User;

namespace ObreLor.Tests
{
    /// <summary>
    /// A minimal valid JoJo (jojoba) ROM set for tests, built on SyntheticRom.
    ///
    ///   var rom = new JojoRom();          // sprite tables and palettes written, nothing else
    ///   rom.Rom.Set32(address, value);    // extend it (units, actions...) by game address
    ///   GameJJBA spec = rom.Load();       // writes the COMBINED files, then the program's own load:
    ///                                     // Core.LoadRom, LoadGuideData, an empty nested action
    ///                                     // guide (not the base ROM), Load, Globals.SetGameSpec
    ///
    /// Sprites: all 68 groups are valid. Groups 0-65 sit at GroupAddress(i) and share one lookup
    /// block (LookupAddress, user space); groups 66/67 are the game's fixed ones. Group 0 holds two
    /// sprites (Sprite0Address, Sprite1Address), each one 16x16 tile in one 1x1 group centred on
    /// the axis, colour code 0; Group 1 holds two empty slots (0 and 0x06000100); every other group
    /// one empty slot. Sprite0Pixels / Sprite1Pixels are the 256 pixels (row by row) their tile data
    /// decodes to: sprite 0 uses literal, repeat and lookup-pair bytes.
    /// Palettes: the JJBA unit palette table (PaletteTable, 8-byte entries: address + 0x400000,
    /// byte length) holds one entry per UnitPaletteTypeJJ (Main, Vs, ...); entry t points at
    /// PaletteCount palettes (one per colour A, B, C, S, Start) at PaletteAddress + t * 0x280. The
    /// redirect bytes (0x621AFCC) are all 0, so every unit uses entries 0-4. Word i of palette p
    /// (counted from PaletteAddress) = PaletteWord(p, i); 64 colours of 16 bits per palette.
    /// Units: the UnitSpecJJBA tables with every unit's two action groups left empty (zero), collision
    /// pointers into zeroed user space and a throw client list holding only its terminator.
    /// </summary>
    internal class JojoRom
    {
        public const uint GroupTable = 0x06271524;
        public const uint LookupRedirect = 0x0621B00E;
        public const uint LookupTable = 0x069BF524;
        public const uint LookupSlot = 0x069BF528;
        public const uint Sprite0Address = 0x06271700;
        public const uint Sprite1Address = 0x06271740;
        public const uint LookupAddress = 0x00100000;
        public const uint Tile0Address = 0x00100100;
        public const uint Tile1Address = 0x00100140;
        public const uint PaletteAddress = 0x00200000;
        public const uint PaletteTable = 0x06FE6E54;
        public const uint PaletteRedirect = 0x0621AFCC;
        public const int PaletteCount = 5;
        public const int PaletteTypes = 5;

        public static uint GroupAddress(int i) { return 0x06270000 + (uint)(i * 0x10); }

        /// <summary>Colour word i of palette p: R = i &amp; 31 (bits 0-4), G = p + 1 (5-9), B = 31 - (i &amp; 31) (10-14).</summary>
        public static ushort PaletteWord(int p, int i) { return (ushort)((i & 31) | (((p + 1) & 31) << 5) | ((31 - (i & 31)) << 10)); }

        // Lookup pairs: code 0x80 = literals 5, 6; code 0x81 = literal 7 then 15 repeats.
        public static readonly byte[] LookupPairs = { 0x05, 0x06, 0x07, 0x4E };
        public static readonly byte[] Tile0Data = {
            0x00, 0x4E,                                     // row 0: 0 x16
            0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, // row 1: 5 6 5 6 ...
            0x81,                                           // row 2: 7 x16
            0x01, 0x7E, 0x02, 0x7E, 0x03, 0x7E,             // rows 3-14: 1 x64, 2 x64, 3 x64
            0x04, 0x4E };                                   // row 15: 4 x16
        public static readonly byte[] Tile1Data = { 0x09, 0x7F, 0x7F, 0x7F, 0x7E };

        public static readonly byte[] Sprite0Pixels = Pixels0();
        public static readonly byte[] Sprite1Pixels = Pixels1();

        public readonly SyntheticRom Rom;

        public JojoRom()
        {
            Rom = new SyntheticRom(new GameJJBA(ProjectType.Game));

            // Groups 0-65: pointer table, lookup redirect byte 0 -> slot -> game lookup address.
            uint gameLookup = (LookupAddress + 0x400000) >> 1;
            Rom.Set32(LookupTable, LookupSlot);
            Rom.Set32(LookupSlot, gameLookup);
            for (int i = 0; i < 66; i++)
            {
                Rom.Set32(GroupTable + (uint)(i * 4), GroupAddress(i));
                Rom.Set8(LookupRedirect + (uint)i, 0);
            }
            // Groups 66/67 are fixed (one empty slot each, left zero); only their lookup slots are set.
            Rom.Set32(0x06EF5088, gameLookup);
            Rom.Set32(0x06EF7F48, gameLookup);

            Rom.Set16(GroupAddress(0), 1);
            Rom.Set32(GroupAddress(0) + 2, Sprite0Address);
            Rom.Set32(GroupAddress(0) + 6, Sprite1Address);
            Rom.Set16(GroupAddress(1), 1);
            Rom.Set32(GroupAddress(1) + 6, 0x06000100);

            for (int i = 0; i < LookupPairs.Length; i++)
                Rom.Set8(LookupAddress + (uint)i, LookupPairs[i]);
            WriteSprite(Sprite0Address, 0, Tile0Address, Tile0Data);
            WriteSprite(Sprite1Address, 1, Tile1Address, Tile1Data);

            UnitSpecJJBA units = (UnitSpecJJBA)Rom.Spec.UnitSpecJJ;
            for (int u = 0; u < units.TotalUnitCount; u++)
            {
                Rom.Set32(0x06801A00 + (uint)(u * 4), 0x00300000 + (uint)(u * 0x800));
                Rom.Set32(0x06801A80 + (uint)(u * 4), 0x00320000 + (uint)(u * 0x800));
                Rom.Set32(units.ThrowClientActionOffsets + (uint)(u * 4), 0x06801C00);
                Rom.Set32(0x06801C00 + (uint)(u * 4), 0x06801C80);
            }
            Rom.Set32(0x06801C80, 0xFFFFFFFF);

            for (int p = 0; p < PaletteTypes * PaletteCount; p++)
                for (int i = 0; i < 64; i++)
                    Rom.Set16(PaletteAddress + (uint)(p * 0x80 + i * 2), PaletteWord(p, i));
            for (int t = 0; t < PaletteTypes; t++)
            {
                Rom.Set32(PaletteTable + (uint)(t * 8), PaletteAddress + (uint)(t * PaletteCount * 0x80) + 0x400000);
                Rom.Set32(PaletteTable + (uint)(t * 8) + 4, (uint)(PaletteCount * 0x80));
            }
        }

        /// <summary>JJ sprite: 12-byte header, one tile def (256 bytes to CRAM 0), one 1x1 group at (0, 0).</summary>
        private void WriteSprite(uint address, ushort index, uint tileAddress, byte[] tileData)
        {
            Rom.Set16(address, index);
            Rom.Set16(address + 4, 1);
            Rom.Set16(address + 6, 1);      // CRAM size 2n-1 for one tile
            Rom.Set16(address + 8, 1);      // tile defs
            Rom.Set16(address + 10, 1);     // groups
            Rom.Set32(address + 12, (tileAddress + 0x400000) >> 1);
            Rom.Set16(address + 16, 15);    // ((15 << 1) + 2) << 3 = 256 bytes
            Rom.Set16(address + 18, 0);
            Rom.Set16(address + 20, 0);     // first tile x 2
            Rom.Set8(address + 22, 0x02);
            Rom.Set8(address + 23, 0);      // colour code
            Rom.Set16(address + 24, 0);     // X
            Rom.Set16(address + 26, 0x5000); // height 1, width 1, Y 0
            for (int i = 0; i < tileData.Length; i++)
                Rom.Set8(tileAddress + (uint)i, tileData[i]);
        }

        /// <summary>Writes the COMBINED files and loads them the way the program does.</summary>
        public GameJJBA Load()
        {
            string dir = Rom.WriteCombined();
            GameJJBA spec = (GameJJBA)Rom.Spec;
            Core.LoadRom(spec, RomType.COMBINED, dir);
            spec.LoadGuideData();
            // A ROM that is not the base ROM takes its nested actions from the saved guide: none.
            Dictionary<int, List<uint>> nested = new Dictionary<int, List<uint>>();
            for (int u = 0; u < spec.UnitSpec.TotalUnitCount; u++)
                nested[u] = new List<uint>();
            ((GuideNestedAction)spec.GuideMaster.GetGuide("GuideNestedAction")).NestedActionMap = nested;
            spec.Load();
            Globals.SetGameSpec(spec);
            return spec;
        }

        private static byte[] Pixels0()
        {
            byte[] p = new byte[256];
            for (int i = 16; i < 32; i++) p[i] = (byte)(i % 2 == 0 ? 5 : 6);
            for (int i = 32; i < 48; i++) p[i] = 7;
            for (int i = 48; i < 240; i++) p[i] = (byte)(1 + (i - 48) / 64);
            for (int i = 240; i < 256; i++) p[i] = 4;
            return p;
        }

        private static byte[] Pixels1()
        {
            byte[] p = new byte[256];
            for (int i = 0; i < 256; i++) p[i] = 9;
            return p;
        }
    }
}
