/*
 * Orders Record objects by their Start values alone, so records sharing a Start compare equal.
 */
using System;
using System.Collections.Generic;

namespace LorleRel.Records
{
    internal class RecordComparer : IComparer<Record>
    {
        public int Compare(Record x, Record y)
        {
            return x.Start.CompareTo(y.Start);
        }
    }
}
