/*
 * Byte-swap helpers that reverse byte order: Rotate16 turns 0x1234 into 0x3412, and Rotate32 turns
 * 0x11223344 into 0x44332211.
 */
using System;

namespace SpriteCreator
{
    static class Helper
    {
        public static UInt16 Rotate16(ushort source)
        {
            return (UInt16)(source >> 8 | source << 8);
        }

        public static UInt32 Rotate32(UInt32 source)
        {
            return ((source << 24) 
                  + ((source & 0x0000FF00) << 8)
                  + ((source & 0x00FF0000) >> 8)
                  + ((source >> 24)));
        }
    }
}
