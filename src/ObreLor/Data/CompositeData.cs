/*
 * Abstract base for a block of game data that is either loaded from a start and end address or
 * created empty, and that may own a CompositeDataGroup of child blocks. Offset and index lookups,
 * address changes, writes and child removal are passed on to that group. Edits are bracketed:
 * BeginModifyData climbs the parent chain to the root, which marks its group and itself as
 * modifying. RemoveChild checks that flag through ModifyingData, which climbs the same chain.
 * ModifyDataComplete and DataUpdateComplete climb back to the root so its group can repack its
 * children and reassign their addresses.
 */
using System;
using System.Collections.Generic;
using ObreLor.GameData;

namespace ObreLor.Data
{
    public abstract class CompositeData
    {
        protected GameSpec gameSpec;
        /// <summary>
        /// Absolute start of this block; zero for created blocks until SetAddress is called, and
        /// WriteData refuses zero.
        /// </summary>
        protected uint address;
        protected uint end;
        protected CompositeData parent;
        protected bool parentAssigned;
        /// <summary>
        /// Stays null unless a subclass builds a group in Load or Create; the ConfirmDataGroup
        /// guards depend on that.
        /// </summary>
        protected CompositeDataGroup dataGroup;
        /// <summary>
        /// Marks the root of a parent chain; ModifyingData accepts a null parent only when this is
        /// set.
        /// </summary>
        protected bool isMaster;
        private bool modifyingData;

        public abstract int Size { get; }
        /// <summary>
        /// Slot numbers in the parent group's offset table that point at this block; a block shared
        /// by several slots gets one entry for each slot when it is loaded.
        /// </summary>
        private List<int> indexes = new List<int>();
        protected abstract Type childType { get; }
        protected abstract void Load();
        protected abstract void Create();
        public abstract byte[] GetData();

        public List<int> Indexes
        {
            get { return indexes; }
        }

        public virtual int ChildCount
        {
            get { return dataGroup.ChildCount; }
        }

        public bool ModifyingData
        {
            // Resolves the flag at the root: no parent and master returns the local flag, a parent
            // without master asks the parent, and the two other combinations throw.
            get 
            {
                if ( parent == null && ! isMaster )
                {
                    throw new Exception("No Parent Assigned");
                }
                else if ( parent == null && isMaster)
                {
                    return modifyingData;
                }
                else if ( parent != null && ! isMaster )
                {
                    return parent.ModifyingData;
                }
                else
                {
                    throw new Exception("Not expecting a parent under a master");
                }
            }
        }
        
        /// <summary>
        /// Load runs from the base constructor, so it runs before the body of any derived
        /// constructor, though after gameSpec, address, end and parent are set.
        /// </summary>
        public CompositeData(GameSpec spec, uint start, uint end, CompositeData parent)
        {
            gameSpec = spec;
            address = start;
            this.end = end;
            dataGroup = null;
            this.parent = parent;
            parentAssigned = true;
            Load();
        }

        /// <summary>
        /// When create is false, neither Load nor Create runs and the block stays empty; its
        /// address stays zero until SetAddress.
        /// </summary>
        public CompositeData(GameSpec spec, bool create = true)
        {
            gameSpec = spec;
            address = 0;
            end = 0;
            if (create)
            {
                Create();
            }
        }

        public void AssignParent(CompositeData parent)
        {
            this.parent = parent;
            parentAssigned = true;
        }

        /// <summary>
        /// Only the root of the chain records the flag, so a call on any descendant marks the whole
        /// tree; a root without a group throws.
        /// </summary>
        public virtual void BeginModifyData()
        {
            if ( parent == null )
            {
                dataGroup.BeginModifyData();
                modifyingData = true;
            }
            else
            {
                parent.BeginModifyData();
            }
        }

        protected void ConfirmModifyData()
        {
            if ( ! ModifyingData )
            {
                throw new System.Exception("Need to set modifying data to true");
            }
        }

        /// <summary>
        /// The group repacks its children, then DataUpdateComplete climbs to the root, so a root
        /// with a group runs its group's ModifyDataComplete twice.
        /// </summary>
        public virtual void ModifyDataComplete()
        {
            if (dataGroup != null)
            {
                dataGroup.ModifyDataComplete();
            }
            DataUpdateComplete();
        }

        public void AddIndex(int index)
        {
            indexes.Add(index);
        }


        /// <summary>
        /// Compares exact runtime types, so an instance of a subclass of childType is rejected.
        /// </summary>
        protected void Confirm(object data)
        {
            if (! data.GetType().Equals((childType)))
            {
                throw new ArgumentException("object must be byte[]");
            }
        }


        private void ConfirmAddress()
        {
            if (address == 0)
            {
                throw new InvalidOperationException("Address cannot be 0 in this operation");
            }
        }

        private void ConfirmDataGroup()
        {
            if (dataGroup == null)
            {
                throw new InvalidOperationException("dataGroup does not exist for this object");
            }
        }

        public virtual uint GetOffset(int index)
        {
            return dataGroup.GetOffset(index);
        }

        public virtual int GetIndex(uint offset)
        {
            return dataGroup.GetIndex(offset);
        }

        protected CompositeData GetChildByOffset(uint offset)
        {
            ConfirmDataGroup();
            return dataGroup.GetBlockByOffset(offset);
        }

        protected CompositeData GetChildByIndex(int index)
        {
            ConfirmDataGroup();
            return dataGroup.GetBlockByIndex(index);
        }

        public virtual void SetAddress(uint newAddress)
        {
            address = newAddress;
            if (dataGroup != null)
            {
                dataGroup.UpdateAddress(newAddress);
            }
        }

        public virtual void WriteData()
        {
            ConfirmDataGroup();
            ConfirmAddress();
            // Writes the offset table and then each child, and each child needs its own nonzero
            // address.
            dataGroup.WriteData();
        }

        public void RemoveChild(int index)
        {
            ConfirmDataGroup();
            // The flag is read at the root, so BeginModifyData must have been called somewhere in
            // the chain first.
            ConfirmModifyData();
            dataGroup.RemoveBlockByIndex(index);
        }


        /// <summary>
        /// Passed up the chain until the root's group repacks and readdresses every block below it.
        /// </summary>
        public virtual void DataUpdateComplete()
        {			
            if (parent == null)
            {
                dataGroup.ModifyDataComplete();
            }
            else
            {
                //call on parent
                parent.DataUpdateComplete();
            }
        }

        /// <summary>
        /// Subclasses that support copying override this; CompositeDataGroup.GetCopy calls it on
        /// every child.
        /// </summary>
        public virtual CompositeData GetCopy(GameSpec newGame)
        {
            throw new NotSupportedException();
        }
    }
}
