// ActionListBox
// Control derived from ListView for the Action Data elements
//

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObreLor;
using ObreLor.Forms;
using LorleRel.Forms;
using ObreLor.GameRom;
using ObreLor.UnitData;

namespace LorleRel.Controls
{
	/// <summary>
	/// Implements the special ListView control used on the Action Data 
	/// elements
	/// </summary>
	public class ActionDataListBox : ListView, ISpecialListControl
	{
		
		/// <summary>
		/// Shows the motion and function nodes of Data.Action as rows in a two-column details view,
		/// one row per node, with a script icon (image 0) or film icon (image 1). Rows are built by
		/// InsertRange, rewritten in place by RefreshListText and dropped by RemoveRange, all
		/// addressed by node index, so list rows and nodes must stay in step. Data must be set
		/// before AddRange, InsertRange(int, int[]) or RefreshListText, which all read it. Bursts
		/// of item selection changes are folded into a single SelectedIndexChangedEx raised on the
		/// next Application.Idle.
		/// </summary>
		public ObreLor.Controls.ActionDataElement Data { get; set; }

        /// <summary>
        /// Guards against subscribing to Application.Idle more than once while a deferred
        /// notification is still pending.
        /// </summary>
        bool hasIdleHandler = false;

        int mainSelection = -1;

        // Invoked when index changed
        public event EventHandler SelectedIndexChangedEx;

        public ActionDataListBox ()
            : base()
        {
            // Double buffering cuts flicker when many rows are inserted or selections are reset
            // one item at a time.
            DoubleBuffered = true;
            View = View.Details;
            FullRowSelect = true;
            GridLines = true;
            HideSelection = false;
            Columns.Add ( "Type", 100 );
            Columns.Add ( "Details", 150 );
            ImageList imgs = new ImageList ();
            // Image order matters: index 0 is the script icon used for function and undefined
            // rows, and index 1 is the film icon used for motion rows.
            imgs.Images.Add ( ObreLor.Properties.Resources.script );
            imgs.Images.Add ( ObreLor.Properties.Resources.film );
            SmallImageList = imgs;

            // Hook some events
            ItemSelectionChanged += ActionDataListBox_ItemSelectionChanged;
        }

        // This allows KeyboardSupport class to function properly. It detects that the number of selected items is now
        // greater than 1 (since we use hard selection reset). We defer the selection handler here until application is idle
        // because we don't want to call it multiple times due to the selection manipulation
        void ActionDataListBox_ItemSelectionChanged ( object sender, ListViewItemSelectionChangedEventArgs e )
        {
            // Only the first change in a burst subscribes, so deselecting five items and selecting
            // one still gives one event.
            if ( !hasIdleHandler )
            {
                hasIdleHandler = true;
                Application.Idle += HandleDeferredSelectionChanged;
            }
        }

        void HandleDeferredSelectionChanged ( object sender, EventArgs e )
        {
            // Unsubscribing first makes this run once per burst, and clearing the flag lets the
            // next burst subscribe again. The event is raised with a null sender.
            Application.Idle -= HandleDeferredSelectionChanged;
            hasIdleHandler = false;
            if ( SelectedIndexChangedEx != null )
                SelectedIndexChangedEx.Invoke ( null, EventArgs.Empty );
        }

        private void UpdateSelection ( int index )
        {
            // Unlike the item-change path, this raises the event at once with no deferral.
            mainSelection = index;
            // Fire selected index changed set 
            if ( SelectedIndexChangedEx != null )
                SelectedIndexChangedEx ( null, EventArgs.Empty );
        }

        public int[] GetSelectedIndices ()
        {
            List<int> selected = new List<int> ();
            foreach ( int sel in SelectedIndices )
            {
                selected.Add ( sel );
            }
            return selected.ToArray ();
        }

        public int FirstSelectedIndex
        {
            get
            {
                // Returns -1 when nothing is selected, matching the convention of SelectedIndex.
                if ( SelectedIndices.Count > 0 )
                    return SelectedIndices[0];
                else
                    return -1;
            }
        }

        public int LastSelectedIndex
        {
            get
            {
                if ( SelectedIndices.Count > 0 )
                    return SelectedIndices[SelectedIndices.Count - 1];
                else
                    return -1;
            }
        }

        /// <summary>
        /// True when each selected index is at most one more than the one before it, in the order
        /// SelectedIndices yields them. For 2,3,4 it returns true; for 2,4 it returns false at 4;
        /// with no selection it returns true.
        /// </summary>
        public bool ListSelectLinear
        {
            get
            {
                int last = -1;
                foreach ( int s in SelectedIndices )
                {
                    if ( last != -1 && ( s - last ) > 1 )
                        return false;
                    else
                        last = s;
                }
                return true;
            }
        }



        public int[] GetSelectedIndexes ()
        {
            List<int> indexes = new List<int> ();
            for ( int i = 0; i < SelectedIndices.Count; i++ )
            {
                indexes.Add ( SelectedIndices[i] );
            }
            return indexes.ToArray ();
        }

        public int Count
        {
            get
            {
                return Items.Count;
            }
        }

        public int SelectedIndex
        {
            get
            {
                if ( SelectedIndices.Count != 0 )
                {
                    return SelectedIndices[0];
                }
                else
                {
                    return -1;
                }
            }
            set
            {
            }
        }

        public void Add ( object item )
        {
            //Not Needed
        }

        public void AddRange ( Object[] items )
        {
            // Callers must pass null; the rows always come from Data.Action, inserted at the top
            // of the list.
            if ( items != null )
            {
                throw new ArgumentException ( "Items should be null" );
            }
            InsertRange ( 0, Data.Action.GetMtnFunctionNodes () );
        }

        /// <summary>
        /// Each entry is inserted at the same position, so walking backwards keeps the source
        /// order. For [A,B,C] at 5, C goes in first, then B, then A, leaving A,B,C. Every node
        /// type has a case, so each entry gets a row.
        /// </summary>
        public void InsertRange ( int position, Tuple<RawNodeType, DataNode>[] data )
        {
            // Do it backwards so when we insert a group of items, they will be in the right order
            for ( int i = data.Length - 1; i >= 0; i-- )
            {
                switch ( data[i].Item1 )
                {
                    case RawNodeType.x01:
                    case RawNodeType.x02:
                    case RawNodeType.x04:
                    case RawNodeType.x05:
                    case RawNodeType.x06:
                    case RawNodeType.x07:
                    case RawNodeType.x08:
                    case RawNodeType.x0B:
                    case RawNodeType.x0C:
                    case RawNodeType.x0D:
                    case RawNodeType.x0E:
                    case RawNodeType.x0F:
                    case RawNodeType.x10:
                    case RawNodeType.x12:
                    case RawNodeType.None:
                        Items.Insert ( position, new ListViewItem ( new String[] {
						"Undefined", "Code: " + data[i].Item1.ToString () }, 0 ) );
                        Items[position].ImageIndex = 0;
                        break;
                    case RawNodeType.FunctionCall:
                        Items.Insert ( position, new ListViewItem ( new String[] {
						"Function", "Code: " + ((FunctionCall)data[i].Item2).FunctionCode.ToString("X2")
					}, 0 ) );
                        Items[position].ImageIndex = 0;
                        break;
                    case RawNodeType.Motion:
                        string src = "";
                        // When both flags are set the address wins. When neither is set the frame
                        // text is left empty.
                        if ( ((IMotion)data[i].Item2).SpriteByAddress )
                        {
                            src = ((IMotion)data[i].Item2).SpriteAddress.ToString ( "X8" );
                        }
                        else if ( ((IMotion)data[i].Item2).SpriteByIndex )
                        {
                            src = ((IMotion)data[i].Item2).SpriteIndex.ToString ( "X4" );
                        }
                        Items.Insert ( position, new ListViewItem ( new String[] {
					        "Motion", "Frame: " + src
					    }, 1 ) );
                        Items[position].ImageIndex = 1;
                        break;
                    case RawNodeType.Motion_NoSprite:
                        Items.Insert ( position, new ListViewItem ( new String[] {
					        "Motion", "Frame: Not Available"
					    }, 0 ) );
                        Items[position].ImageIndex = 0;
                        break;
                    default:
                        break;
                }
            }
        }

        public void InsertRange ( int position, int[] indexes )
        {
            BeginUpdate ();
            // BeginUpdate and EndUpdate bracket the whole batch so the list repaints once rather
            // than once per inserted row.
            InsertRange ( position, Data.Action.GetMtnFunctionNodes ( indexes ) );
            EndUpdate ();
        }

        public void RefreshListText ( int[] indexes )
        {
            // Each index must already have a row, since the row at that position is rewritten from
            // the node at the same position in Data.Action.
            for ( int i = 0; i < indexes.Length; i++ )
            {
                DataNode details = Data.Action.GetMtnFuncNode ( indexes[i] );
                // RawNodeType.None has no case here, so a None node falls to default and keeps its
                // old row text.
                switch ( ((ActionNode)details).RawType )
                {
                    case RawNodeType.x01:
                    case RawNodeType.x02:
                    case RawNodeType.x04:
                    case RawNodeType.x05:
                    case RawNodeType.x06:
                    case RawNodeType.x07:
                    case RawNodeType.x08:
                    case RawNodeType.x0B:
                    case RawNodeType.x0C:
                    case RawNodeType.x0D:
                    case RawNodeType.x0E:
                    case RawNodeType.x0F:
                    case RawNodeType.x10:
                    case RawNodeType.x12:
                        Items[indexes[i]].SubItems[0].Text = "Undefined";
                        Items[indexes[i]].SubItems[1].Text = "Code: " + ((ActionNode)details).RawType.ToString ();
                        Items[indexes[i]].ImageIndex = 0;
                        break;
                    case RawNodeType.FunctionCall:
                        Items[indexes[i]].SubItems[0].Text = "Function";
                        Items[indexes[i]].SubItems[1].Text = "Code: " + ((FunctionCall)details).FunctionCode.ToString ( "X2" );
                        Items[indexes[i]].ImageIndex = 0;
                        break;
                    case RawNodeType.Motion:
                        Items[indexes[i]].SubItems[0].Text = "Motion";
                        // Here the index wins when set and the address is used otherwise, so a
                        // node with both flags set shows its index after a refresh but its address
                        // when first inserted.
                        if ( ((IMotion)details).SpriteByIndex )
                        {
                            Items[indexes[i]].SubItems[1].Text = "Frame: " + ((IMotion)details).SpriteIndex.ToString ( "X4" );
                        }
                        else
                        {
                            Items[indexes[i]].SubItems[1].Text = "Frame: " + ((IMotion)details).SpriteAddress.ToString ( "X8" );
                        }
                        Items[indexes[i]].ImageIndex = 1;
                        break;
                    case RawNodeType.Motion_NoSprite:
                        Items[indexes[i]].SubItems[0].Text = "Motion";
                        Items[indexes[i]].SubItems[1].Text = "Frame: Not Available";
                        Items[indexes[i]].ImageIndex = 0;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Deselect all items
        /// </summary>
        public void ClearSelected ()
        {
            // SelectedIndices is read again on each pass because every deselection shrinks it.
            // Each step raises ItemSelectionChanged, but the idle deferral folds these into one
            // event.
            while ( SelectedIndices.Count > 0 )
                Items[SelectedIndices[0]].Selected = false;
        }

        public void SetSelected ( int index, bool value )
        {
            Items[index].Selected = value;
        }

        public void RemoveRange ( int[] indices )
        {
            BeginUpdate ();
            // Removing from the end of the array backwards keeps the remaining positions valid
            // when indices are ascending. For [1, 3], row 3 goes first and then row 1; removing
            // row 1 first would shift the old row 3 to position 2.
            for ( int i = indices.Length - 1; i >= 0; i-- )
            {
                Items.RemoveAt ( indices[i] );
            }
            EndUpdate ();
        }

        /// <summary>
        /// Explicit interface member that forwards to the control's own Enabled, so code using
        /// ISpecialListControl can enable or disable the list.
        /// </summary>
        bool ISpecialListControl.Enabled
        {
            get
            {
                return Enabled;
            }
            set
            {
                Enabled = value;
            }
        }
    }
}
