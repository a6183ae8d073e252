/*
 * Pairs an address with a file name; the constructor only stores the two values it is given.
 */
using System;

namespace ObreLor.Sprites
{
    public class SpriteConvertDetail
    {

        public UInt32 Address;
        public String Filename;

        public SpriteConvertDetail(UInt32 newAddress, String newFilename)
        {

            Address = newAddress;
            Filename = newFilename;
        }
    }
}
