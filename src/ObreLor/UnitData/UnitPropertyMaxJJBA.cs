/*
 * Supplies a fixed table of maximum values to UnitPropertyMax. The table is a list of 26
 * dictionaries, each holding a single entry for PropertyType.AllCollision. No other property type
 * is set, so every other type is absent from these dictionaries. The constructor assigns MaxValues
 * outright rather than adding to an existing list.
 */
using System.Collections.Generic;

namespace ObreLor.UnitData
{
    public class UnitPropertyMaxJJBA : UnitPropertyMax
    {
        public UnitPropertyMaxJJBA()
        {
            // Entries are positional: position 0 holds 114 and position 25 holds 72, so inserting,
            // removing or reordering a line moves every later value to a different index. Several
            // values repeat (40 three times, 114 and 103 twice each), so a value alone does not
            // identify its position.
            MaxValues = new List<Dictionary<PropertyType, int>> {
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 114 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 200 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 119 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 202 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 174 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 216 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 161 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 103 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 208 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 40 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 103 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 215 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 120 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 75 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 64 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 185 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 56 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 214 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 201 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 191 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 40 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 114 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 40 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 59 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 33 }},
                                        new Dictionary<PropertyType, int>{{ PropertyType.AllCollision, 72 }},
                                       };
        }
    }
}
