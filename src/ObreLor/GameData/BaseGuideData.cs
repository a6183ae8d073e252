/*
 * Declares a plain data class exposing an array of action index references and lists of lookup
 * tags and sprite regions.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;
using ObreLor.Sprites;
using ObreLor.UnitData;

namespace ObreLor.GameData
{
    public class BaseGuideData
    {
        public ActionIndexRef[] ForceMotionIndexes;
        public System.Collections.Generic.List<LookupTag> LookupTags;
        public List<SpriteRegion> SpriteRegions;
    }
}
