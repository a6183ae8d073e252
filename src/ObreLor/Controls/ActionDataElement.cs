/*
 * Keeps up to eight ActionDataElement holders in a static array, creating each one the first time
 * its slot is requested. Each holder carries a unit, an action group, an action and a data node,
 * and each of the four is set on its own through a setter.
 */
using System;

using ObreLor.GameRom;
using ObreLor.UnitData;

namespace ObreLor.Controls
{
    public static class ActionData
    {
        private const int MAX = 8;

        private static ActionDataElement[] elements = new ActionDataElement[MAX];
        private static bool initialized = false;

        /// <summary>
        /// Every call with the same index returns the same instance, which is created on first use.
        /// The index must be 0 to 7, or the array access throws IndexOutOfRangeException.
        /// </summary>
        public static ActionDataElement GetDataElement(int index)
        {
            if (!initialized)
            {
                Array.Clear(elements, 0, MAX);
                initialized = true;
            }

            if (elements[index] == null)
                return (elements[index] = new ActionDataElement());
            else
                return elements[index];
        }
    }

    public class ActionDataElement
    {
        private Unit unit;
        private ActionGroup group;
        private UnitAction action;
        private DataNode data;
        

        public Unit Unit { get { return unit; } }
        public ActionGroup Group { get { return group; } }
        public UnitAction Action { get { return action; } }
        public DataNode Data { get { return data; } }

        public void SetUnit(Unit source) { unit = source; }
        public void SetGroup(ActionGroup source) { group = source; }
        public void SetAction(UnitAction source) { action = source; }
        public void SetDataNode(DataNode source) { data = source; }
    }
}
