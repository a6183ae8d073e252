/*
 * Orders Record instances by ascending Start, using the CompareTo of Start's own type.
 */
using System;
using System.Collections.Generic;

namespace ObreLor.Records
{
    class RecordComparer : IComparer<Record>
    {
        #region IComparer<Record> Members

        public int Compare(Record x, Record y)
        {
            return x.Start.CompareTo(y.Start);
        }

        #endregion
    }
}
