using ObreLor.GameData;
using ObreLor.GameUnit;
using ObreLor.Util;
using ObreLor.UnitData;
using ObreLor.GameRom;
using ObreLor.Data;
using ObreLor.Sprites.JJ;
using ObreLor.Data.Stream;
using ObreLor.Sprites;
using ObreLor.Sprite;

namespace ObreLor.Sprites.JJ
{
    /// <summary>
    /// Every reference kind starts enabled, so a caller has to clear a flag to leave that kind of
    /// reference untouched.
    /// </summary>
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
