using System.Collections.Generic;

namespace ObreLor.UnitData
{
    /// <summary>
    /// No base limits are known for this game, so the list is empty and every count comes from the
    /// ROM data when the units load.
    /// </summary>
    public class UnitPropertyMax2I : UnitPropertyMax
    {
        public UnitPropertyMax2I()
        {
            MaxValues = new List<Dictionary<PropertyType, int>>();
        }
    }
}
