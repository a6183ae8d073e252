/*
 * Pairs an action address with an integer length; both are fixed at construction and exposed only
 * through read-only properties.
 */
using System;

namespace ObreLor.UnitData
{
    public class ActionLengthRef
    {
        private UInt32 actionAddress;
        private int length;

        public UInt32 ActionAddress { get { return actionAddress; } }

        public int Length { get { return length; } }


        public ActionLengthRef(UInt32 newActionAddress, int newLength)
        {
            actionAddress = newActionAddress;
            length = newLength;
        }
    }
}
