/*
 * Holds three flags choosing which kinds of references, known, unknown and empty, get updated; a
 * new instance has all three turned on.
 */
using ObreLor.GameData;
using ObreLor.GameUnit;
using ObreLor.UnitData;
using ObreLor.GameRom;
using ObreLor.Data;
using ObreLor.Sprites.JJ;
using ObreLor.Sprites;

namespace ObreLor.Sprites.JJ
{
    public class SpriteGroupConfig
    {
        public bool UpdateKnownReferences, UpdateUnkownReferences, UpdateEmptyReferences;

        public SpriteGroupConfig()
        {
            this.UpdateEmptyReferences = true;
            this.UpdateKnownReferences = true;
            this.UpdateUnkownReferences = true;
        }
    }
}
