/*
 * Declares a subclass of BaseGuideData that adds no members of its own.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;
using ObreLor.UnitData;
using ObreLor.Sprites;

namespace ObreLor.GameData
{
    public class BaseGuideDataJJBA: BaseGuideData
    {
        public BaseGuideDataJJBA()
        {

        }
    }
}
