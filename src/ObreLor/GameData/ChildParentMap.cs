using System.Linq;
using ObreLor.Data;
using ObreLor.UnitData;
using ObreLor.Records;
using System;

namespace ObreLor.GameData
{
    /// <summary>
    /// Keeps two pointer maps in step: base offset to child node, and child node to parent action;
    /// both must be updated together when node addresses move.
    /// </summary>
    public class ChildParentMap
    {
        private GameSpec spec;

        private RomPointerMap baseToNode;
        private RomPointerMap childToParentMap;

        /// <summary>
        /// Holds a somewhat balanced map between child and parent addresses.
        /// Also manages "Base Action Nodes" 
        /// An OffsetSet is a combination of:
        /// - 1. Base Address - Address with a base group that can never be removed. Example: Frame Colors, ect...
        /// - 2. Child Address - Address with a base address that connects it to something. Example: Base Colors -> Attack Base Colors
        /// - 3. Parent Address - Address that holds a Child Address.
        /// </summary>
        /// <param name="srcSpec"></param>
        public ChildParentMap(GameSpec srcSpec)
        {
            spec = srcSpec;
            this.baseToNode = new RomPointerMap(spec);
            this.childToParentMap = new RomPointerMap(spec);
        }

        /// <summary>
        /// Adds a "Tree" set. Attempts to associate the path from the base ptr to the child, and child to parent
        /// </summary>
        /// <param name="baseOffsetInGroup"></param>
        /// <param name="childActionAddress"></param>
        /// <param name="parentActionAddress"></param>
        public void Add(uint baseOffsetInGroup, uint childActionAddress, uint parentActionAddress)
        {
            // Both links are recorded so that the child can be found from its base and the parent
            // from the child.
            baseToNode.AddReference(baseOffsetInGroup, childActionAddress);

            childToParentMap.AddReference(childActionAddress, parentActionAddress);
        }

        /// <summary>
        /// Adds solely a child /parent pair, i.e -> not a direct child of the BaseX Address
        /// </summary>
        /// <param name="childActionAddress"></param>
        /// <param name="parentActionAddress"></param>
        public void Add(uint childActionAddress, uint parentActionAddress)
        {
            childToParentMap.AddReference(childActionAddress, parentActionAddress);
        }


        public void OnUpdateBaseOffset(uint oldOffset, uint newOffset)
        {
            OnUpdateBaseOffsets(new uint[] { oldOffset }, new uint[] { newOffset });
        }

        public void OnUpdateNodeOffset(uint oldOffset, uint newOffset)
        {
            OnUpdateNodeOffsets(new uint[] { oldOffset }, new uint[] { newOffset });
        }

        public void OnUpdateBaseOffsets(uint[] oldOffsets, uint[] newOffsets)
        {
            // Only base-side keys change here; the true flag distinguishes updating sources from
            // updating destinations in the same map.
            baseToNode.UpdatePointers(oldOffsets, newOffsets, true);
        }

        public void OnUpdateNodeOffsets(uint[] oldOffsets, uint[] newOffsets)
        {
            // A node address can be a destination in baseToNode and either side of
            // childToParentMap, so both maps are updated.
            baseToNode.UpdatePointers(oldOffsets, newOffsets, false);
            childToParentMap.UpdatePointers(oldOffsets, newOffsets, false);
        }

        public UnitAction GetParentAction(uint childOffset)
        {
            // Casts the recordable at the parent address to UnitAction; an address for any other
            // kind of record fails the cast.
            return (UnitAction)spec.MasterList.GetRecordable(childToParentMap.GetDestination(childOffset));
        }

        public bool ContainsChild(uint source)
        {
            return childToParentMap.MapFromSource.ContainsKey(source);
        }

        public bool ContainsBase(uint source)
        {
            return baseToNode.MapFromSource.ContainsKey(source);
        }

        public bool ContainsParent(uint source)
        {
            return childToParentMap.ReverseMap.ContainsKey(source);
        }

        public uint GetAddressFromBase(uint source)
        {
            // Indexes directly, so an unknown source throws KeyNotFoundException; check
            // ContainsBase first.
            return baseToNode.MapFromSource[source];
        }

        public uint GetParentFromChild(uint source)
        {
            return childToParentMap.MapFromSource[source];
        }

        public void RemoveChild(uint source)
        {
            // The child is also dropped from baseToNode, because a base link to a removed node
            // would otherwise be left behind.
            childToParentMap.RemoveFromSrc(source);


            //Quick Sanity Check
            if (baseToNode.ContainsDest(source))
                baseToNode.RemoveFromDest(source);
        }

        public bool ParentExists(uint parentOffset)
        {
            return childToParentMap.ReverseMap.ContainsKey(parentOffset);
        }

        public void RemoveByParent(uint parentOffset)
        {
            // Throws if the parent has no children; check ParentExists first. Base links are
            // cleared before the parent entries are removed, since the child list comes from those
            // entries.
            var listChildren = childToParentMap.ReverseMap[parentOffset];

            for (int i = 0; i < listChildren.Count; i++)
            {
                if (baseToNode.ContainsDest(listChildren[i]))
                    baseToNode.RemoveFromDest(listChildren[i]);
            }

            childToParentMap.RemoveFromDest(parentOffset);
        }

        public uint GetParentAddress(uint source)
        {
            return childToParentMap.MapFromSource[source];
        }

        public uint GetChildOffsetFromBase(uint source)
        {
            return baseToNode.MapFromSource[source];
        }

        public bool ContainsBaseFromNode(uint source)
        {
            return baseToNode.ReverseMap.ContainsKey(source);
        }


    }
}
