/*
 * Orders RecordSpace instances by ascending Start, using the CompareTo of Start's own type.
 */
using System;
using System.Collections.Generic;

namespace ObreLor.Records
{
    class RecordSpaceComparer : IComparer<RecordSpace>
    {
        #region IComparer<RecordSpace> Members

        public int Compare(RecordSpace x, RecordSpace y)
        {
            return x.Start.CompareTo(y.Start);
        }

        #endregion
    }
}
