/*
 * Collects node address changes and, in Complete, applies them to the spec's shared maps in a
 * fixed order, then clears itself for the next batch. There are four kinds of change: moved nodes
 * (old and new address pairs), removed addresses, and created addresses. The old and new lists are
 * parallel, so index i of each describes one moved node. Complete first drops removed nodes from
 * the sprite group map and the action node map. It then rewrites child-parent offsets and the
 * action node map, updates sprite entries for moved motion nodes, and redirects pointers in the
 * reference host. Last, it registers created nodes under the action reference given at
 * construction. The spec is cast to GameJJBA throughout, so any other GameSpec makes Complete
 * throw InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.GameData;
using ObreLor.GameRom;
using ObreLor.UnitData;

namespace ObreLor.Data
{
    public class NodeUpdateMap
    {
        private GameSpec spec;
        private ActionReference reference;

        /// <summary>
        /// Parallel lists: oldAddressList[i] and newAddressList[i] describe the same moved node,
        /// which Complete and the two address properties rely on.
        /// </summary>
        private List<uint> oldAddressList = new List<uint>();
        private List<uint> newAddressList = new List<uint>();
        private List<uint> removeList = new List<uint>();
        private List<uint> createdList = new List<uint>();

        public uint[] OldAddresses
        {
            get
            {
                // Throws while the lists are out of step, such as between AddOld and AddNew, so a
                // half-recorded pair never comes out as mismatched arrays.
                EnsureMatchingLength();
                return oldAddressList.ToArray();
            }
        }

        public uint[] NewAddresses
        {
            get
            {
                EnsureMatchingLength();
                return newAddressList.ToArray();
            }
        }

        public uint[] RemoveList
        {
            get
            {
                return removeList.ToArray();
            }
        }

        public uint[] CreatedList
        {
            get
            {
                return createdList.ToArray();
            }
        }

        /// <summary>
        /// Byte offset of the spriteAddr field in each motion node type. Only these two node types
        /// have entries, and a lookup for any other type throws KeyNotFoundException.
        /// </summary>
        private Dictionary<NodeType, int> offsetMap = new Dictionary<NodeType,int>()
        {
             {NodeType.Motion12, (int)NodeSpec.GetValueOffset(NodeType.Motion12, "spriteAddr")},
             {NodeType.Motion32, (int)NodeSpec.GetValueOffset(NodeType.Motion32, "spriteAddr")}
        };

        /// <summary>
        /// This constructor leaves reference null, and Complete throws if any created address was
        /// recorded without a reference.
        /// </summary>
        private NodeUpdateMap(GameSpec srcSpec)
        {
            spec = srcSpec;
        }

        public NodeUpdateMap(GameSpec srcSpec, ActionReference srcReference)
            : this(srcSpec)
        {
            reference = srcReference;
        }

        public void Complete()
        {
            List<int> offsetList;
            List<uint> oldAddresses, newAddresses;

            // Removals run first, while each removed address is still a key in the action node
            // map, because the node is found through that map before OnRemoveNode drops it.
            for (int i = 0; i < removeList.Count; i++)
            {
                DataNode node = this.spec.GetNode(((GameJJBA)spec).ActionNodeMap.Map[removeList[i]][0]);

                if (node is MotionJJ)
                {
                    this.spec.SpriteGroupMap.Remove(removeList[i], offsetMap[node.GetNodeType()]);
                }

                ((GameJJBA)spec).ActionNodeMap.OnRemoveNode(removeList[i]);
            }

            if (oldAddressList.Count != newAddressList.Count)
            {
                throw new InvalidOperationException("Old and New address list does not match");
            }

            // Child-parent offsets and the action node map are updated before the loop below,
            // because that loop looks each node up by its new address.
            this.spec.ChildParentMap.OnUpdateNodeOffsets(oldAddressList.ToArray(), newAddressList.ToArray());
            PendUpdateActionNodeMap();

            offsetList = new List<int>();
            oldAddresses = new List<uint>();
            newAddresses = new List<uint>();

            // The node found under each new address must report that address. Motion nodes are
            // gathered so the sprite group map gets one batched update.
            for (int i = 0; i < this.NewAddresses.Length; i++)
            {
                DataNode node = this.spec.GetNode(((GameJJBA)spec).ActionNodeMap.Map[this.NewAddresses[i]][0]);

                if (node.Address != this.NewAddresses[i])
                {
                    throw new Exception("Addresses do not match");
                }

                if (node is MotionJJ)
                {
                    oldAddresses.Add(this.OldAddresses[i]);
                    newAddresses.Add(this.NewAddresses[i]);
                    offsetList.Add(offsetMap[node.GetNodeType()]);
                }
            }

            // Skips the sprite group update when no moved node is a motion node.
            if (oldAddresses.Count > 0)
            {
                this.spec.SpriteGroupMap.Update(oldAddresses.ToArray(), newAddresses.ToArray(), offsetList.ToArray());
            }

            ((GameJJBA)spec).ReferenceHost.UpdatePointers(this.OldAddresses, this.NewAddresses, true);

            // Created nodes are registered under the action held in reference, so it must be set
            // whenever createdList has entries.
            if (createdList.Count > 0 && this.reference == null)
            {
                throw new InvalidOperationException("Reference cannot be null upon node creation");
            }

            // Each created address must already be in that action's node list. Map.Add throws if
            // the address is already a key, and each entry refers to its own node in that action.
            for (int i = 0; i < createdList.Count; i++)
            {
                if (((GameJJBA)spec).GetAction(reference).GetNodeIndex(createdList[i]) == -1)
                {
                    throw new Exception("New node address not found in action");
                }

                ((GameJJBA)spec).ActionNodeMap.Map.Add(createdList[i], new List<ActionReference>() { new ActionReference(reference.UnitNum, reference.GroupNum, reference.ActionNum, ((GameJJBA)spec).GetAction(reference).GetNodeIndex(createdList[i])) });

                DataNode node = spec.GetNode(((GameJJBA)spec).ActionNodeMap.Map[createdList[i]][0]);
                if (node is MotionJJ)
                {
                    this.spec.SpriteGroupMap.Add(createdList[i], ((MotionJJ)node).SpriteAddress, offsetMap[node.GetNodeType()]);
                }
            }

            // Resets all four lists so the map can collect the next batch.
            Clear();
        }

        /// <summary>
        /// Queues the old and new pairs on the action node map first, then calls
        /// spec.UpdateActionNodeMap.
        /// </summary>
        private void PendUpdateActionNodeMap()
        {
            ((GameJJBA)spec).ActionNodeMap.PendUpdate(this.OldAddresses, this.NewAddresses);
            spec.UpdateActionNodeMap();
        }

        /// <summary>
        /// For debugging purposed only, to make sure we didn't leave the update map inproperly
        /// </summary>
        public void ConfirmEmpty()
        {
            if (oldAddressList.Count > 0 || newAddressList.Count > 0 || removeList.Count > 0)
            {
                throw new Exception("Map not empty");
            }
        }

        private NodeUpdateMap Clear()
        {
            oldAddressList.Clear();
            newAddressList.Clear();
            removeList.Clear();
            createdList.Clear();
            return this;
        }

        private void EnsureMatchingLength()
        {
            if (oldAddressList.Count != newAddressList.Count)
            {
                throw new InvalidOperationException("List counts do not match");
            }
        }

        public void AddRemove(uint address)
        {
            removeList.Add(address);
        }

        /// <summary>
        /// Records a whole pair at once, keeping both lists the same length.
        /// </summary>
        public void Add(uint oldAddress, uint newAddress)
        {
            oldAddressList.Add(oldAddress);
            newAddressList.Add(newAddress);
        }

        /// <summary>
        /// Allows a new old address only when both lists are the same length; AddNew has no check
        /// of its own. For example, after Add(a, b) the counts are 1 and 1, so AddOld succeeds and
        /// makes them 2 and 1, and a second AddOld before AddNew throws.
        /// </summary>
        public void AddOld(uint address)
        {
            if (oldAddressList.Count < newAddressList.Count || oldAddressList.Count > newAddressList.Count)
            {
                throw new InvalidOperationException("Out of sequence");
            }

            oldAddressList.Add(address);
        }

        public void AddNew(uint address)
        {
            newAddressList.Add(address);
        }

        public void AddCreated(uint address)
        {
            createdList.Add(address);
        }

    }
}
