/*
 * Bundles an X axis value, a Y axis value, an address and a NormalSpriteDef into one object, each
 * filled straight from the constructor's arguments.
 */
using System;

namespace ObreLor.Sprites
{
    public class NewSpriteParams
    {

        public Int16 XAxis;
        public Int16 YAxis;
        public UInt32 Address;
        public NormalSpriteDef Def;

        public NewSpriteParams(short newXAxis, short newYAxis, uint newAddress, NormalSpriteDef newDef)
        {
            XAxis = newXAxis;
            YAxis = newYAxis;
            Address = newAddress;
            Def = newDef;
        }
    }
}
