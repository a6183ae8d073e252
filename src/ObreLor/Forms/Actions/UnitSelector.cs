/*
 * Tracks one selection path through a unit's action data: the unit, then either an action group
 * and an action slot or a nested action, then a node row in the list. Every control event passes
 * through OnControlChanged, which ignores it while suppress is set and otherwise asks Verification
 * before running the matching Select step. Each Select step stores its index, updates the shared
 * ActiveData and refills the next control under suppress. With cascade set it also picks the first
 * entry of the next level, so one unit change runs all the way down to a node. SetAction raises
 * SelectAction and OnDataSelect raises SelectComplete, each after ActiveReference has been
 * rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObreLor.Controls;
using ObreLor.GameData;
using ObreLor.GameRom;
using ObreLor.UnitData;
using LorleRel.Controls;

namespace ObreLor.Forms
{
    /// <summary>
    /// Keeps the unit, group, action (or nested action) combos and the node list of an action
    /// workshop in step, and holds what they select in one ActionDataElement. A selection that
    /// would leave pending edits asks the Verification handler first; when the user cancels, the
    /// old selection is put back.
    /// </summary>
    public class UnitSelector
    {
        private GameSpec spec;
        private UnitCombo cbUnit;
        private UnitCombo cbGroup;
        private UnitCombo cbAction;
        private UnitCombo cbNested;
        private ActionDataListBox lbData;
        private RadioButton rbGroup;
        private RadioButton rbNested;

        /// <summary>
        /// The constructor hands this object to every control, so the controls and the owner read
        /// the same selection; this class only updates it through its Set methods and never
        /// replaces it.
        /// </summary>
        private ActionDataElement activeData = new ActionDataElement();
        /// <summary>
        /// UpdateReference rebuilds this after each action or node change; it stays null until the
        /// first selection.
        /// </summary>
        private ActionReference activeReference;

        /// <summary>
        /// Holds the current unit's group keys in ascending numeric order; a cbGroup index maps to
        /// a key through this list, and IndexOf gives -1 for a group the unit lacks.
        /// </summary>
        private List<ActionType> groupKeys = new List<ActionType>();

        /// <summary>
        /// These indexes hold the current selection, with -1 for none; RestoreControls puts the
        /// controls back from them after a refused change.
        /// </summary>
        private int unitIndex = -1;
        private int groupIndex = -1;
        private int actionIndex = -1;
        private int nestedIndex = -1;
        private int dataIndex = -1;
        /// <summary>
        /// While this is true, groupIndex and actionIndex keep their last values but are neither
        /// shown nor used for the reference.
        /// </summary>
        private bool nestedMode = false;

        // Set while the selector itself changes the controls, so their events are ignored.
        private bool suppress = false;

        /// <summary>
        /// OnDataSelect raises this after a row, or no row, is chosen and the reference is rebuilt.
        /// </summary>
        public event Action SelectComplete;
        /// <summary>
        /// SetAction raises this after the node list is refilled and before any cascade picks a
        /// row, so handlers see the action with no node selected.
        /// </summary>
        public event Action SelectAction;

        /// <summary>
        /// When this is null, every change goes through without asking.
        /// </summary>
        public VerifyHandler Verification { get; set; }

        public ActionDataElement ActiveData { get { return activeData; } }

        public ActionReference ActiveReference { get { return activeReference; } }

        public int UnitNum { get { return unitIndex; } }

        /// <summary>
        /// cbNested, rbNested and rbGroup may be null for a workshop without nested actions;
        /// rbGroup is only touched where rbNested has been checked first.
        /// </summary>
        public UnitSelector(GameSpec srcSpec, UnitCombo unit, UnitCombo group, UnitCombo action, ActionDataListBox data,
            RadioButton rbActionGroup, RadioButton rbNestedAction, UnitCombo nested)
        {
            spec = srcSpec;
            cbUnit = unit;
            cbGroup = group;
            cbAction = action;
            lbData = data;
            rbGroup = rbActionGroup;
            rbNested = rbNestedAction;
            cbNested = nested;

            cbUnit.Data = activeData;
            cbGroup.Data = activeData;
            cbAction.Data = activeData;
            lbData.Data = activeData;
            if (cbNested != null) { cbNested.Data = activeData; }
        }

        /// <summary>
        /// Hooks the controls and fills the unit list; called once the owner has hooked its events.
        /// </summary>
        public void CompleteSettings()
        {
            cbUnit.SelectedIndexChanged += (x, y) => OnControlChanged(() => OnUnitSelect(cbUnit.SelectedIndex));
            cbGroup.SelectedIndexChanged += (x, y) => OnControlChanged(() => OnGroupSelect(cbGroup.SelectedIndex));
            cbAction.SelectedIndexChanged += (x, y) => OnControlChanged(() => OnActionSelect(cbAction.SelectedIndex));
            // The list reports its changes once the application is idle, also those the selector
            // made itself; only a row other than the selected one is a new selection.
            lbData.SelectedIndexChangedEx += (x, y) => {
                int row = GetSelectedRow();
                if (row != dataIndex) { OnControlChanged(() => OnDataSelect(row)); }
            };

            if (cbNested != null)
            {
                cbNested.SelectedIndexChanged += (x, y) => OnControlChanged(() => OnNestedSelect(cbNested.SelectedIndex));
            }

            if (rbNested != null)
            {
                rbNested.CheckedChanged += (x, y) => {
                    // Acts only when the checked state differs from the current mode, so an echoed
                    // event for a mode already in effect starts nothing.
                    if (rbNested.Checked != nestedMode) { OnControlChanged(() => SetNestedMode(rbNested.Checked)); }
                };
            }

            // Keeps any events raised while the unit list fills from starting a selection.
            suppress = true;
            cbUnit.Items.Clear();
            string[] names = spec.UnitSpec.GetAllUnitNames();
            for (int i = 0; i < spec.UnitSet.Count; i++)
            {
                // A unit past the end of the name list gets a two-digit hex label, e.g. index 10
                // shows as "Unit 0A".
                cbUnit.Items.Add(i < names.Length ? names[i] : String.Format("Unit {0:X2}", i));
            }
            suppress = false;
        }

        /// <summary>
        /// Selects a unit (-1: the first) and the first group, action and node under it.
        /// </summary>
        public void LoadFromUnit(int unit)
        {
            // An index past the unit set is ignored and the selection stays as it was. Unlike
            // MakeSelection, this path does not ask Verification.
            if (unit == -1) { unit = 0; }
            if (unit >= spec.UnitSet.Count) { return; }

            OnUnitSelect(unit);
        }

        public ActionReference GetActionReference()
        {
            return activeReference == null ? null : activeReference.GetCopy();
        }

        /// <summary>
        /// Selects the unit, group (or nested action, group 255) and action of the reference, and
        /// the list row of its node.
        /// </summary>
        public void MakeSelection(ActionReference reference)
        {
            // Asks once for the whole jump; the steps below run without cascade, so each level is
            // taken from the reference instead of defaulting to its first entry.
            if (!ConfirmLeave()) { return; }

            SelectUnit(reference.UnitNum, false);

            if (reference.GroupNum == (int)ActionType.NESTED)
            {
                SetNestedMode(true, false);
                SelectNested(reference.ActionNum, false);
            }
            else
            {
                SetNestedMode(false, false);
                // A group key the unit lacks gives index -1, so no group is selected.
                SelectGroup(groupKeys.IndexOf((ActionType)reference.GroupNum), false);
                SelectActionSlot(reference.ActionNum, false);
            }

            // The reference holds the node's index within the action, but list rows follow
            // GetMtnFuncNode order. The loop finds the row showing the same node by reference
            // equality, and a node with no row leaves -1.
            int row = -1;
            if (activeData.Action != null && reference.DataNum >= 0 && reference.DataNum < activeData.Action.Count)
            {
                DataNode node = activeData.Action.GetNode(reference.DataNum);
                for (int i = 0; i < activeData.Action.GetMtnFuncCount(); i++)
                {
                    if (activeData.Action.GetMtnFuncNode(i) == node) { row = i; break; }
                }
            }

            SelectData(row);
        }

        /// <summary>
        /// Selects a row of the node list (-1: none) and reports the selection.
        /// </summary>
        public void SelectData(int row)
        {
            // The list's idle-time SelectedIndexChangedEx arrives after suppress is cleared, but
            // dataIndex already equals the row by then, so that handler ignores it.
            suppress = true;
            lbData.ClearSelected();
            // An out-of-range row leaves nothing selected and yields a null node, though dataIndex
            // still takes the row as given.
            if (row >= 0 && row < lbData.Count)
            {
                lbData.SetSelected(row, true);
                lbData.Items[row].Focused = true;
            }
            suppress = false;

            OnDataSelect(row);
        }

        #region Selection steps

        /// <summary>
        /// Runs a change the user made: it is ignored while suppress is set, undone through
        /// RestoreControls when Verification refuses, and performed otherwise.
        /// </summary>
        private void OnControlChanged(Action change)
        {
            if (suppress) { return; }

            if (!ConfirmLeave())
            {
                RestoreControls();
                return;
            }

            change();
        }

        /// <summary>
        /// First selected row, read from the items (the list's own indexes need its window).
        /// </summary>
        private int GetSelectedRow()
        {
            for (int i = 0; i < lbData.Items.Count; i++)
            {
                if (lbData.Items[i].Selected) { return i; }
            }
            return -1;
        }

        private bool ConfirmLeave()
        {
            return Verification == null || Verification.Confirm("Pending Changes", "Apply the changes made to this node?");
        }

        /// <summary>
        /// Reapplies the stored indexes under suppress, so undoing a refused change starts no new
        /// selection. In nested mode the group and action combos show empty; otherwise the nested
        /// combo does.
        /// </summary>
        private void RestoreControls()
        {
            suppress = true;
            cbUnit.SelectedIndex = unitIndex;
            cbGroup.SelectedIndex = nestedMode ? -1 : groupIndex;
            cbAction.SelectedIndex = nestedMode ? -1 : actionIndex;
            if (cbNested != null) { cbNested.SelectedIndex = nestedMode ? nestedIndex : -1; }
            if (rbNested != null) { rbNested.Checked = nestedMode; rbGroup.Checked = !nestedMode; }
            lbData.ClearSelected();
            // A dataIndex of -1 or past the list leaves no row selected.
            if (dataIndex >= 0 && dataIndex < lbData.Count) { lbData.SetSelected(dataIndex, true); }
            suppress = false;
        }

        private void OnUnitSelect(int index)
        {
            SelectUnit(index, true);
        }

        private void OnGroupSelect(int index)
        {
            SelectGroup(index, true);
        }

        private void OnActionSelect(int index)
        {
            SelectActionSlot(index, true);
        }

        private void OnNestedSelect(int index)
        {
            SelectNested(index, true);
        }

        private void SetNestedMode(bool nested)
        {
            SetNestedMode(nested, true);
        }

        /// <summary>
        /// index goes straight into spec.UnitSet, so callers map -1 first, as LoadFromUnit does.
        /// </summary>
        private void SelectUnit(int index, bool cascade)
        {
            unitIndex = index;
            Unit unit = spec.UnitSet[index];
            activeData.SetUnit(unit);

            suppress = true;
            cbUnit.SelectedIndex = index;

            // Sorting by numeric key fixes the combo order whatever order Keys yields; e.g. keys
            // 3, 0, 1 are listed as 0, 1, 3.
            groupKeys = unit.ActionGroups.Keys.OrderBy(x => (int)x).ToList();
            cbGroup.Items.Clear();
            foreach (ActionType key in groupKeys)
            {
                cbGroup.Items.Add(unit.GetActionGroupName((int)key));
            }

            bool hasNested = false;
            if (cbNested != null)
            {
                cbNested.Items.Clear();
                string[] nestedNames = unit.GetNestedActionNames();
                cbNested.Items.AddRange(nestedNames);
                hasNested = nestedNames.Length > 0;
            }

            if (rbNested != null)
            {
                // Without nested actions both radio buttons are disabled, so the user cannot
                // switch modes.
                rbGroup.Enabled = hasNested;
                rbNested.Enabled = hasNested;
            }
            suppress = false;

            // Without cascade the lower levels are left for MakeSelection to set from its
            // reference.
            if (!cascade) { return; }

            // A unit without nested actions always shows its groups.
            if (nestedMode && hasNested)
            {
                SetNestedMode(true, false);
                SelectNested(0, true);
            }
            else
            {
                SetNestedMode(false, false);
                SelectGroup(groupKeys.Count > 0 ? 0 : -1, true);
            }
        }

        /// <summary>
        /// The combos of the unused path are disabled and cleared, so only one path ever shows a
        /// selection.
        /// </summary>
        private void SetNestedMode(bool nested, bool cascade)
        {
            nestedMode = nested;

            suppress = true;
            if (rbNested != null)
            {
                rbNested.Checked = nested;
                rbGroup.Checked = !nested;
            }
            cbGroup.Enabled = !nested;
            cbAction.Enabled = !nested;
            if (cbNested != null) { cbNested.Enabled = nested; }
            if (nested)
            {
                cbGroup.SelectedIndex = -1;
                cbAction.SelectedIndex = -1;
            }
            else if (cbNested != null)
            {
                cbNested.SelectedIndex = -1;
            }
            suppress = false;

            if (!cascade) { return; }

            // With cascade, this picks the first nested action or the first group, or -1 when that
            // list is empty.
            if (nested)
            {
                SelectNested(cbNested.Items.Count > 0 ? 0 : -1, true);
            }
            else
            {
                SelectGroup(groupKeys.Count > 0 ? 0 : -1, true);
            }
        }

        /// <summary>
        /// An index of -1 clears the group and empties the action combo; with cascade it then
        /// selects slot 0, or -1 for an empty or missing group.
        /// </summary>
        private void SelectGroup(int index, bool cascade)
        {
            groupIndex = index;
            ActionGroup group = index >= 0 ? activeData.Unit.ActionGroups[groupKeys[index]] : null;
            activeData.SetGroup(group);

            suppress = true;
            cbGroup.SelectedIndex = index;
            cbAction.Items.Clear();
            if (group != null)
            {
                for (int i = 0; i < group.Count; i++)
                {
                    // Slots are listed by two-digit hex index, e.g. slot 11 shows as "0B".
                    cbAction.Items.Add(String.Format("{0:X2}", i));
                }
            }
            suppress = false;

            if (!cascade) { return; }

            SelectActionSlot(group != null && group.Count > 0 ? 0 : -1, true);
        }

        private void SelectActionSlot(int index, bool cascade)
        {
            actionIndex = index;

            suppress = true;
            cbAction.SelectedIndex = index;
            suppress = false;

            // Reads the action from activeData.Group, so SelectGroup must have set the group
            // first.
            UnitAction action = (index >= 0) ? activeData.Group.GetAction(index) : null;
            SetAction(action, cascade);
        }

        private void SelectNested(int index, bool cascade)
        {
            nestedIndex = index;

            suppress = true;
            cbNested.SelectedIndex = index;
            suppress = false;

            // A nested action belongs to no group, so the group is cleared before the action is
            // set.
            activeData.SetGroup(null);
            UnitAction action = (index >= 0) ? activeData.Unit.GetNestedAction(index) : null;
            SetAction(action, cascade);
        }

        /// <summary>
        /// Both paths end here. The node is cleared and dataIndex reset before the reference is
        /// rebuilt, so the new reference carries no node from the previous action.
        /// </summary>
        private void SetAction(UnitAction action, bool cascade)
        {
            activeData.SetAction(action);
            activeData.SetDataNode(null);
            dataIndex = -1;
            UpdateReference();

            FillDataList();

            if (SelectAction != null) { SelectAction(); }

            if (!cascade) { return; }

            // With cascade this selects the first row, which raises SelectComplete; an empty list
            // gives -1.
            SelectData(lbData.Count > 0 ? 0 : -1);
        }

        private void FillDataList()
        {
            // The list is rebuilt inside BeginUpdate and under suppress; a null action leaves it
            // empty.
            suppress = true;
            lbData.BeginUpdate();
            lbData.Items.Clear();
            if (activeData.Action != null)
            {
                lbData.AddRange(null);
            }
            lbData.EndUpdate();
            suppress = false;
        }

        private void OnDataSelect(int row)
        {
            dataIndex = row;
            // Maps the row through GetMtnFuncNode; a missing action or an out-of-range row gives a
            // null node, and SelectComplete is still raised.
            DataNode node = (row >= 0 && activeData.Action != null && row < activeData.Action.GetMtnFuncCount())
                ? activeData.Action.GetMtnFuncNode(row) : null;
            activeData.SetDataNode(node);
            UpdateReference();

            if (SelectComplete != null) { SelectComplete(); }
        }

        private void UpdateReference()
        {
            // Nested actions are stored as group ActionType.NESTED with nestedIndex; otherwise the
            // reference uses the key at groupIndex and actionIndex. The node is stored by its
            // index in the action, found from its address, not by its list row.
            int group = nestedMode ? (int)ActionType.NESTED : (groupIndex >= 0 ? (int)groupKeys[groupIndex] : -1);
            int action = nestedMode ? nestedIndex : actionIndex;
            int data = (activeData.Data != null) ? activeData.Action.GetNodeIndex(activeData.Data.Address) : -1;
            activeReference = new ActionReference(unitIndex, group, action, data);
        }

        #endregion
    }
}
