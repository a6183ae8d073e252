/*
 * Holds an action address paired with an integer index; both are set once by the constructor and
 * are exposed only through read-only properties.
 */
using System;

namespace ObreLor.UnitData
{
    public class ActionIndexRef
    {
        private UInt32 actionAddress;
        private int dataIndex;

        public UInt32 ActionAddress { get { return actionAddress; } }

        public int DataIndex { get { return dataIndex; } }


        /// <summary>
        /// The value passed as newLastIndex is what DataIndex returns.
        /// </summary>
        public ActionIndexRef(UInt32 newActionAddress, int newLastIndex)
        {
            actionAddress = newActionAddress;
            dataIndex = newLastIndex;
        }
    }
}
