using System.Collections.Generic;

namespace ObreLor.UnitData
{
    /// <summary>
    /// Base property limits of one game: one dictionary per unit, matched by its position in the
    /// list, giving the entry count of each property type.
    /// </summary>
    public class UnitPropertyMax
    {
        public List<Dictionary<PropertyType, int>> MaxValues;
    }
}
