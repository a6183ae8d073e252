/*
 * Declares five small enums for action selection: the selection type, how unit and group lists are
 * filled, which kind a unit combo shows, and whether data appears as a list or a combo.
 */
using System;
using System.Windows.Forms;
using ObreLor.Forms.Base;
using ObreLor.GameData;

namespace ObreLor.Forms.Actions
{
    public enum ActionSelectType
    {
        None, Group, Nested
    }
    public enum UnitListMode
    {
        Basic,
        RomIndexed
    }
    public enum GroupListMode
    {
        ByAction, ByAllIndexes
    }
    public  enum UnitComboType
    {
        Unit, Category, Action, Data, Nested, None
    }
    public enum DataListType
    {
        List, Combo
    }
}
