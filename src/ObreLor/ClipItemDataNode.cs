/*
 * Clipboard entry that holds one or more DataNode objects and, on each GetItems call, returns a
 * new array of GetCopy(true) results in the stored order. IsFrom lets closing code tell whether
 * any stored node belongs to a given game spec.
 */
using System;
using ObreLor.GameRom;
using ObreLor.GameData;
using System.Collections.Generic;

namespace ObreLor {
    public class ClipItemDataNode : IClipboardItem {
        public Type DataType {
            get {
                return typeof(DataNode);
            }
        }

        private DataNode[] items;
        public ClipItemDataNode( params DataNode[] newItems ) {
            items = newItems;
        }

        public object GetItems() {
            List<DataNode> newItems = new List<DataNode>();
            Array.ForEach( items, delegate( DataNode x ) { newItems.Add( x.GetCopy( true ) ); } );
            return newItems.ToArray();
        }

        /// <summary>
        /// True as soon as any stored node's Spec is the given spec; Core.CloseGame uses this to
        /// empty the clipboard.
        /// </summary>
        public bool IsFrom( GameSpec spec ) {
            return Array.Exists( items, x => x.Spec == spec );
        }

        private static DataNode[] ConvertItems( object itemsToConvert ) {
            if ( !( itemsToConvert is DataNode[] ) ) {
                throw new ArgumentException( "Object does not match expected type" );
            }
            return (DataNode[])itemsToConvert;
        }
    }
}
