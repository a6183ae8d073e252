/*
 * Static helpers shared by the WinForms screens: they fill and resize combo boxes with numbered
 * entries, check a proposed name against length, pattern and duplicate rules, show file, folder
 * and message dialogs, and remove items from list controls while keeping a selection index in
 * range. The dialog methods return the chosen path, or an empty string when the user cancels, and
 * callers such as GetJsonFromDialog test for that empty string. The index helpers take the control
 * as object and switch on its runtime type, so only combo boxes and list boxes are accepted and
 * anything else throws InvalidOperationException. No state is kept between calls beyond the three
 * file filter constants.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.IO.Compression;
using System.Text.RegularExpressions;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Security;
using Newtonsoft.Json;
using ObreLor.Data;
using ObreLor.GameData;
using ObreLor.Forms.Base;

namespace ObreLor.Forms
{
    /// <summary>
    /// Contains common helper functions used throughout the GUI portion
    /// of ObreLor.
    /// 
    /// For GUI development and initializing occurrences of Form objects
    /// in the GUI, FormCore.cs should additionally be referenced.
    /// </summary>
    public static class FH //File/Form Helper
    {

        #region Constants
        /// <summary>
        /// Filters use the Windows Forms "label|pattern" pairs, offering the specific extension
        /// first and then all files.
        /// </summary>
        public const string ProjectFileFilter = "ObreLor File (*.tc)|*.tc|All files (*.*)|*.*";
        public const string ACTFileFilter = "ACT File (*.act)|*.act|All files (*.*)|*.*";
        public const string JSONFileFilter = "JSON File (*.json)|*.json|All files (*.*)|*.*";
        #endregion

        #region Helper Populating Methods
        /// <summary>
        /// Fill a combo box with a range of indexed options and a given format.
        /// ex. string format: "Item ({0:D})"
        /// </summary>
        public static void FillIndexedList(ComboBox comboBox, int count, string format) {

            // Clearing first makes the call replace the entries rather than append to them; a
            // count of 0 leaves the box empty.
            comboBox.Items.Clear();
            string[] range = new string[count];

            for(int i = 0; i < count; i++) {
                // The format receives the zero-based index, so count 3 with "Item ({0:D})" gives
                // "Item (0)", "Item (1)", "Item (2)".
                range[i] = string.Format(format, i);
            }

            comboBox.Items.AddRange((object[])range);
        }

        /// <summary>
        /// Update an existing indexed combo box with a new count and given
        /// indexed string format.
        /// 
        /// ex. string format: "Item ({0:D})"
        /// </summary>
        public static void UpdateIndexedList(ComboBox comboBox, int count, string format) {
            // Only the tail is added or removed; existing entries keep their text, so a changed
            // format needs RefreshIndexedList, and an equal count changes nothing.
            int originalLength = comboBox.Items.Count;

            if(count > comboBox.Items.Count) {
                int difference = count - originalLength;

                string[] range = new string[difference];

                for(int i = 0; i < difference; i++) {
                    // Numbering continues from the old length: growing from 3 items to 5 adds
                    // indexes 3 and 4 only.
                    range[i] = string.Format(format, originalLength + i);
                }

                comboBox.Items.AddRange(range);

            } else if(count < comboBox.Items.Count) {
                comboBox.SuspendLayout();
                // The difference is computed once before looping because Items.Count shrinks with
                // each removal; shrinking 5 items to 2 removes the last entry three times.
                for(int i = 0, difference = (comboBox.Items.Count - count); i < difference; i++) {
                    comboBox.Items.RemoveAt(comboBox.Items.Count - 1);
                }
                comboBox.ResumeLayout();
            }
        }

        /// <summary>
        /// Refresh an indexed combo box with a new format.
        /// 
        /// ex. string format: "Item ({0:D})"
        /// </summary>
        public static void RefreshIndexedList(ComboBox comboBox, string format) {
            // The item count stays the same; each entry's text is rebuilt in place from its
            // position.
            int count = comboBox.Items.Count;

            for(int i = 0; i < count; i++) {
                comboBox.Items[i] = string.Format(format, i);
            }
        }
        #endregion

        #region Verification Methods
        /// <summary>
        /// Verify whether or not the input new name matches all necessary
        /// requirements. Returns the error message. If the error message is
        /// empty, then it means the name is valid.
        /// </summary>
        public static string VerifyName(string name, int minLength, int maxLength, string[] existingNames, string pattern, string patternMessageFail) {
            // Checks run in order and the first failure decides the message, so an empty name
            // reports "cannot be empty" rather than the length message; a returned empty string
            // means the name passed every check.
            string message = "";

            if(name.Length == 0) {
                message = "Name cannot be empty";
            } else if(!ConfirmNameLength(name, minLength, maxLength)) {
                message = "Name must be between " + minLength + " and " + maxLength + " characters";
            } else if(!ConfirmValidName(name, pattern)) {
                message = patternMessageFail;
            } else if(Array.Exists(existingNames, delegate (string x) { return x == name; })) {
                message = "Name already exists";
            } else {
                message = "";
            }

            return message;
        }

        /// <summary>
        /// Both bounds are inclusive: with 3 and 8, names of 3 through 8 characters pass.
        /// </summary>
        private static bool ConfirmNameLength(string name, int minLength, int maxLength) {
            return (name.Length >= minLength && name.Length <= maxLength);
        }

        private static bool ConfirmValidName(string name, string pattern) {
            // The regex is compiled on every call, and Match succeeds if the pattern matches
            // anywhere in the name unless the pattern itself is anchored with ^ and $.
            Regex rgx = new Regex(pattern);
            return rgx.Match(name).Success;
        }


        #endregion
        
        #region Dialog Show Methods
        /// <summary>
        /// Shows the directory open dialog.
        /// </summary>
        /// <returns>The chosen directory, or an empty string on cancel.</returns>
        public static string ShowDirDialog(string initialDirectory = "") {
            // IsFolderPicker makes the Code Pack dialog pick folders, so FileName holds the folder
            // path.
            CommonOpenFileDialog OpenFileDialog1 = new CommonOpenFileDialog();
            OpenFileDialog1.IsFolderPicker = true;
            
            if(OpenFileDialog1.ShowDialog() == CommonFileDialogResult.Ok) {
                return OpenFileDialog1.FileName;
            }
            return "";
        }

        public static string ShowDirDialog(RegSubKey subKey) {
            // The last chosen folder is kept under the given registry subkey; the empty default
            // applies when nothing is stored yet.
            string workingDir = RegistryCore.GetStringValue(subKey, "");
            
            string newDir = ShowDirDialog(workingDir);

            // Saving only on confirm means a cancel leaves the previously stored folder untouched.
            if(newDir != "") {
                RegistryCore.SetValue(subKey, newDir);
            }

            return newDir;
        }

        public static string ShowSaveACTDialog() {
            return ShowSaveFileDialog(ACTFileFilter);
        }

        /// <summary>
        /// OverwritePrompt asks the user before an existing file is picked; nothing is written
        /// here, only the path is returned.
        /// </summary>
        private static string ShowSaveFileDialog(string filter, string initialFilename = "", string initialDirectory = "") {
            SaveFileDialog OpenFileDialog1 = new SaveFileDialog();

            OpenFileDialog1.Filter = filter;
            OpenFileDialog1.InitialDirectory = initialDirectory;
            OpenFileDialog1.FileName = initialFilename;
            OpenFileDialog1.OverwritePrompt = true;

            if(OpenFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                return OpenFileDialog1.FileName;
            }
            return "";
        }

        public static string ShowOpenFileDialog(string filter, string initialFilename = "", string initialDirectory = "") {
            OpenFileDialog OpenFileDialog1 = new OpenFileDialog();

            OpenFileDialog1.Filter = filter;
            OpenFileDialog1.InitialDirectory = initialDirectory;
            OpenFileDialog1.FileName = initialFilename;

            if(OpenFileDialog1.ShowDialog() == DialogResult.OK)
            {
                return OpenFileDialog1.FileName;
            }
            return "";
        }

        /// <summary>
        /// Unlike ShowOpenFileDialog, no initial file name or directory is set.
        /// </summary>
        public static string ShowProjectOpenDialog() {
            OpenFileDialog OpenFileDialog1 = new OpenFileDialog();

            OpenFileDialog1.Filter = ProjectFileFilter;

            if(OpenFileDialog1.ShowDialog() == DialogResult.OK) {
                return OpenFileDialog1.FileName;
            }
            return "";
        }
        #endregion

        #region Remove And Fix Index Methods
        /// <summary>
        /// Removes the given positions, then clamps indexReference to the shrunken list and selects
        /// it; indexReference is updated for the caller through ref.
        /// </summary>
        private static void RemoveAndFixIndex(object list, ref int indexReference, int[] indexes) {
            // Walking the array from its end keeps earlier positions valid while removing,
            // provided the indexes are given in ascending order.
            for(int i = indexes.Length - 1; i >= 0; i--) {
                RemoveAt(list, indexes[i]);
            }

            // When every item is gone, no selection is made and indexReference is left as it was.
            if(GetCount(list) == 0) {
                return;
            } else if(indexReference >= GetCount(list)) {
                // Example: five items with index 4 selected; removing 4 leaves four items, so 4 is
                // out of range and becomes 3, the new last item.
                indexReference = GetCount(list) - 1;
                ChangeSelectedIndex(list, ref indexReference);
                return;
            } else {
                ChangeSelectedIndex(list, ref indexReference);
            }
        }

        private static void ChangeSelectedIndex(object list, ref int newIndex) {
            if(list is ComboBox) {
                ((ComboBox)list).SelectedIndex = newIndex;
            } else if(list is ListBox) {
                ((ListBox)list).SelectedIndex = newIndex;
            } else if(list is CheckedListBox) {
                ((CheckedListBox)list).SelectedIndex = newIndex;
            } else {
                throw new InvalidOperationException("List type is not supported");
            }
        }

        /// <summary>
        /// A CheckedListBox derives from ListBox, so it is counted by the ListBox branch.
        /// </summary>
        private static int GetCount(object list) {
            if(list is ComboBox) {
                return ((ComboBox)list).Items.Count;
            } else if(list is ListBox) {
                return ((ListBox)list).Items.Count;
            } else {
                throw new InvalidOperationException("List type is not supported");
            }
        }

        private static void RemoveAt(object list, int index) {
            if(list is ComboBox) {
                ((ComboBox)list).Items.RemoveAt(index);
            } else if(list is ListBox) {
                ((ListBox)list).Items.RemoveAt(index);
            } else {
                throw new InvalidOperationException("List type is not supported");
            }
        }

        /// <summary>
        /// Removes the item at indexReference itself, then selects what now sits at that position
        /// or the new last item.
        /// </summary>
        public static void RemoveAndFixIndex(ref ListBox sourceList, ref int indexReference) {
            RemoveAndFixIndex(sourceList, ref indexReference, new int[] { indexReference });
        }

        public static void RemoveAndFixIndex(ref ComboBox sourceBox, ref int indexReference) {
            RemoveAndFixIndex(sourceBox, ref indexReference, new int[] { indexReference });
        }

        public static void RemoveAndFixIndex(ref CheckedListBox sourceCheckedListBox, ref int indexReference) {
            RemoveAndFixIndex(sourceCheckedListBox, ref indexReference, new int[] { indexReference });
        }

        /// <summary>
        /// Passing sourceList without ref binds to the private object overload, not back to this
        /// one.
        /// </summary>
        public static void RemoveAndFixIndex(ref ListBox sourceList, ref int indexReference, int[] indexesToRemove) {
            RemoveAndFixIndex(sourceList, ref indexReference, indexesToRemove);
        }

        public static void RemoveAndFixIndex(ref ComboBox sourceBox, ref int indexReference, int[] indexesToRemove) {
            RemoveAndFixIndex(sourceBox, ref indexReference, indexesToRemove);
        }

        public static void RemoveAndFixIndex(ref CheckedListBox sourceCheckedListBox, ref int indexReference, int[] indexesToRemove) {
            RemoveAndFixIndex(sourceCheckedListBox, ref indexReference, indexesToRemove);
        }
        #endregion
        
        /// <summary>
        /// If the input string does not end with a directory separator, it appends
        /// the OS's directory seperator to the string. Used for folders typically,
        /// since they are the ones that may not end with a directory seperator.
        /// </summary>
        public static string AppendDirectorySeparator(string target) {
            // The target must be non-empty, since its last character is read; on Windows
            // "C:\\Games" becomes "C:\\Games\\".
            if(target.ToCharArray()[target.Length - 1] != Path.DirectorySeparatorChar) {
                return target += Path.DirectorySeparatorChar;
            } else {
                return target;
            }
        }
        
        
        #region Confirmation Methods
        /// <summary>
        /// Show a simple OK/Cancel confirmation prompt with an exclamation mark symbol.
        /// </summary>
        public static bool ConfirmPrompt(string title, string message) {
            // Returns true only for OK; Cancel or closing the box yields false.
            return DialogResult.OK == MessageBox.Show(message, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Show a simple Yes/No confirmation prompt.
        /// </summary>
        public static bool YesNoPrompt(string title, string message) {
            return DialogResult.Yes == MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
        }

        public static void ShowFreeSpaceError(string title, RomDataRegion dataRegion) {
            // The region is named through its ToString text.
            MessageBox.Show("Not enough free space in region " + dataRegion.ToString(), title);
        }

        public static void ShowError(string title, string message) {
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowInfo(string title, string message) {
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowCompleteMessage(string header) {
            MessageBox.Show("Complete!", header);
        }
        #endregion
        
        #region JSON Handling
        /// <summary>
        /// Opens a JSON file dialog and returns the chosen file path, or an
        /// empty string in the event of a cancel.
        /// </summary>
        public static string OpenJsonDialog() {
            return ShowOpenFileDialog(JSONFileFilter);
        }

        public static string SaveJsonDialog() {
            return ShowSaveFileDialog(JSONFileFilter);
        }

        /// <summary>
        /// Returns the whole file text, or an empty string on cancel; an empty file also gives an
        /// empty string, so callers see both cases alike.
        /// </summary>
        public static string GetJsonFromDialog() {
            string file = OpenJsonDialog();

            if(file != "") {
                return File.ReadAllText(file);
            } else {
                return file;
            }
        }
        #endregion
    }
}
