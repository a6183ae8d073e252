/*
 * Turns a count into hexadecimal-style index labels and pairs an action type with an index through
 * two read-only properties.
 */
using System.Collections.Generic;

namespace LorleRel.Description
{
    static class DescriptionBody
    {
        public static string[] GetIndexedList(int region, int subRegion, int count, string format = "X2")
        {
            List<string> output = new List<string>();
            for (int i = 0; i < count; i++)
            {
                // The format sets only a minimum width, so with the default X2 a count of 3 gives
                // 00, 01, 02, while index 256 would give 100.
                output.Add(i.ToString(format));
            }
            return output.ToArray();
        }
    }
    public struct CategoryIndex
    {
        public ObreLor.UnitData.ActionType type;
        public int index;

        public CategoryIndex(ObreLor.UnitData.ActionType newType, int newIndex)
        {
            type = newType;
            index = newIndex;
        }
        public ObreLor.UnitData.ActionType Type { get { return type; } }
        public int Index { get { return index; } }
    }
}
