using System;

namespace ObreLor.GameData
{
    /// <summary>
    /// Locates one data node: unit, action group, action and node index. GroupNum is an ActionType
    /// key, or ActionType.NESTED, in which case ActionNum is the nested action index. All four are
    /// fixed at construction and cannot change afterwards.
    /// </summary>
    public class ActionReference
    {
        private int unitNum;
        private int groupNum;
        private int actionNum;
        private int dataNum;

        public int UnitNum { get { return unitNum; } }

        public int GroupNum { get { return groupNum; } }

        public int ActionNum { get { return actionNum; } }

        public int DataNum { get { return dataNum; } }


        public ActionReference(int newUnitNum, int newGroupNum, int newActionNum, int newDataNum)
        {
            unitNum = newUnitNum;
            groupNum = newGroupNum;
            actionNum = newActionNum;
            dataNum = newDataNum;
        }

        public ActionReference GetCopy()
        {
            return new ActionReference(unitNum, groupNum, actionNum, dataNum);
        }
    }
}
