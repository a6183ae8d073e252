/*
 * Models a run of equal-sized nodes in game data. GetRecordable creates a group only for an
 * address that spec.MasterList lacks, reading count nodes, and returns the registered record. Node
 * i always sits i node sizes past the group's address: AddNode places new nodes that way, and
 * AfterSetAddress moves them all when the group moves. SizeInBytes follows the node count, so
 * growth through GetNode enlarges the record.
 */
using System;
using System.Collections.Generic;
using ObreLor.GameData;
using ObreLor.GameRom;
using ObreLor.GameUnit;
using ObreLor.Records;

namespace ObreLor.UnitData
{
    /// <summary>
    /// count nodes of one type, back to back from Address. Asking for a node past the end reads
    /// the group up to it and raises MaxValueChangedEvent with the new count, so the stored
    /// maximum follows the highest index in use.
    /// </summary>
    public class PropertyGroup : Recordable
    {
        private NodeType nodeType;
        private PropertyType propertyType;
        private Unit parentUnit;
        private List<DataNode> dataNodes = new List<DataNode>();

        public event Action<PropertyType, int> MaxValueChangedEvent;

        public override bool MaintainData { get { return true; } }

        protected override RecordSpaceGroup spaceGroup { get { return gameSpec.RecordMaster.ProgramSpace; } }

        public override int SizeInBytes { get { return dataNodes.Count * NodeUtil.GetByteCountFromNode(nodeType); } }

        public List<DataNode> DataNodes { get { return dataNodes; } }

        private PropertyGroup(GameSpec spec, uint address, int count, NodeType nodeType, PropertyType type, Unit parent)
            : base(spec, address, true)
        {
            this.nodeType = nodeType;
            this.propertyType = type;
            this.parentUnit = parent;

            for (int i = 0; i < count; i++)
            {
                AddNode();
            }
        }

        /// <summary>
        /// count matters only when the group is first built; later calls for the same address
        /// return the existing group unchanged, whatever count they pass.
        /// </summary>
        public static PropertyGroup GetRecordable(GameSpec spec, uint address, int count, NodeType nodeType, PropertyType type, Unit parent)
        {
            if (!spec.MasterList.Contains(address))
            {
                PropertyGroup group = new PropertyGroup(spec, address, count, nodeType, type, parent);

                if (spec.CreatingBaseRecords)
                {
                    group.InitializeRecord();
                }
            }

            return (PropertyGroup)spec.MasterList.GetRecordable(address);
        }

        public DataNode GetNode(int index)
        {
            // With 5 nodes, GetNode(7) adds nodes 5, 6 and 7 and raises the event with 8, while
            // GetNode(3) neither grows the list nor raises it; a negative index throws from the
            // list.
            if (index >= dataNodes.Count)
            {
                while (dataNodes.Count <= index)
                {
                    AddNode();
                }

                if (MaxValueChangedEvent != null)
                {
                    MaxValueChangedEvent(propertyType, dataNodes.Count);
                }
            }

            return dataNodes[index];
        }

        /// <summary>
        /// A moved group takes its nodes along.
        /// </summary>
        protected override void AfterSetAddress()
        {
            base.AfterSetAddress();

            for (int i = 0; i < dataNodes.Count; i++)
            {
                // With 12-byte nodes, node 2 lands at the new address plus 24.
                dataNodes[i].SetAddress((uint)(address + (i * NodeUtil.GetByteCountFromNode(nodeType))));
            }
        }

        private void AddNode()
        {
            // The address comes from the current count, so each new node lands right after the
            // last one and nodes must be added in order.
            uint nodeAddress = (uint)(address + (dataNodes.Count * NodeUtil.GetByteCountFromNode(nodeType)));

            // SASettings nodes get the SuperArtSettings type; every other type becomes a
            // GenericNode tagged with nodeType.
            if (nodeType == NodeType.SASettings)
            {
                dataNodes.Add(new SuperArtSettings(gameSpec, nodeAddress));
            }
            else
            {
                dataNodes.Add(new GenericNode(gameSpec, nodeAddress, nodeType));
            }
        }
    }
}
