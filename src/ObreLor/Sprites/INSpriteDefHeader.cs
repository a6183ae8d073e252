/*
 * Contract for a sprite definition header that reads and writes its counts at a GameSpec address
 * and returns a separate header object through GetCopy.
 */
using System;

namespace ObreLor.Sprites
{
    public interface INSpriteDefHeader
    {
        int Size { get; }
        UInt16 CRamSize { get; set; }
        UInt16 RealCRamSize { get; set; }
        UInt16 TileDefCount { get; set; }
        UInt16 TileGroupCount { get; set; }

        void ReadHeader(ObreLor.GameData.GameSpec spec, uint address);
        void WriteHeader(ObreLor.GameData.GameSpec spec, uint address);
        INSpriteDefHeader GetCopy();
    }
}
