/*
 * Orders RecordSpace objects by their Start values only, so spaces sharing a Start compare equal.
 */
using System.Collections.Generic;
using System;

namespace LorleRel.Records 
{       
    class RecordSpaceComparer : IComparer<RecordSpace> 
    {
        public int Compare(RecordSpace x, RecordSpace y) 
        {
            return x.Start.CompareTo(y.Start);
        }
    }
}
