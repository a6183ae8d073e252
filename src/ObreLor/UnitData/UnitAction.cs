using System;
using System.Collections.Generic;
using System.Linq;

using ObreLor.Data;
using ObreLor.GameData;
using ObreLor.GameRom;
using ObreLor.GameUnit;
using ObreLor.Records;

namespace ObreLor.UnitData
{
    /// <summary>
    /// One action: a run of data nodes from address. The base reads the SF form: an ActionHeader,
    /// the nodes, then an ActionFooter (nodeCode 0xFF). The node count comes from the action guide
    /// when it knows the address, otherwise the nodes are read until the footer. Games that force
    /// InitDataFindFooter (JJ) load through their own override.
    /// </summary>
    public class UnitAction : Recordable
    {
        protected const byte FooterCode = 0xFF;

        protected uint currentAddress;
        protected Unit parentUnit;
        protected List<DataNode> dataNodes;
        protected List<int> motionIndexes;
        protected List<int> mtnFuncIndexes;
        protected List<ActionReference> references;
        protected List<int> loadAsMotionIndexes;

        private DataNode footer;
        private NodeUpdateMap updateMap;
        private uint nodeBase;

        public virtual UInt32 HeaderSize { get { return (uint)NodeUtil.GetByteCountFromNode(NodeType.ActionHeader); } }

        public override bool MaintainData { get { return true; } }

        protected override RecordSpaceGroup spaceGroup { get { return gameSpec.RecordMaster.ProgramSpace; } }

        /// <summary>
        /// Header, nodes and footer; an action without header and footer is the sum of its nodes.
        /// </summary>
        public override int SizeInBytes
        {
            get
            {
                int size = (int)HeaderSize;

                for (int i = 0; i < dataNodes.Count; i++)
                {
                    size += dataNodes[i].SizeInBytes;
                }

                if (footer != null)
                {
                    size += footer.SizeInBytes;
                }

                return size;
            }
        }

        public int Count { get { return dataNodes.Count; } }

        public List<DataNode> DataNodes { get { return dataNodes; } }

        public int[] MotionIndexes { get { return motionIndexes.ToArray(); } }

        /// <summary>
        /// A finalized action registers itself in the master list and the spec's action map;
        /// finalize false builds a view that neither holds.
        /// </summary>
        public UnitAction(GameSpec spec, uint address, ActionReference reference, Unit parent, bool finalize = true)
            : base(spec, address, finalize)
        {
            parentUnit = parent;
            dataNodes = new List<DataNode>();
            motionIndexes = new List<int>();
            mtnFuncIndexes = new List<int>();
            references = new List<ActionReference>();

            if (reference != null)
            {
                references.Add(reference);
            }

            loadAsMotionIndexes = spec.ActionGuide.ForceMotionIndexes.ContainsKey(address)
                ? spec.ActionGuide.ForceMotionIndexes[address] : new List<int>();

            nodeBase = address;
            currentAddress = address + HeaderSize;

            int length = spec.ActionGuide.ActionLengths.ContainsKey(address) ? spec.ActionGuide.ActionLengths[address] : -1;

            if (spec.ForceInitDataFindFooter || length < 0)
            {
                InitDataFindFooter();
            }
            else
            {
                InitData(length);
            }

            if (finalize)
            {
                if (spec.ActionMap == null)
                {
                    spec.ActionMap = new ObjectMap<UnitAction>(spec, new Dictionary<uint, UnitAction>());
                }

                spec.ActionMap.Map[address] = this;
            }
        }

        public UnitAction(GameSpec spec, uint address, Unit parent, bool finalize = true)
            : this(spec, address, (ActionReference)null, parent, finalize)
        {
        }

        #region Loading
        /// <summary>
        /// Reads nodes until the footer code.
        /// </summary>
        protected virtual void InitDataFindFooter()
        {
            while (gameSpec.Data.Get8(currentAddress, 0) != FooterCode)
            {
                AddNodeSF();
            }

            ReadFooter();
        }

        /// <summary>
        /// Reads a known number of nodes; the footer follows them.
        /// </summary>
        protected virtual void InitData(int length)
        {
            for (int i = 0; i < length; i++)
            {
                AddNodeSF();
            }

            ReadFooter();
        }

        /// <summary>
        /// The low bits of nodeCode give the length in 8-byte units and bit 7 marks a function call.
        /// Indexes the action guide forces are loaded as motions whatever bit 7 holds.
        /// </summary>
        private void AddNodeSF()
        {
            byte code = gameSpec.Data.Get8(currentAddress, 0);
            int units = code & 0x03;

            if (units == 0)
            {
                throw new InvalidOperationException(String.Format("Node code is not supported: {0:X8}, {1:X2}", currentAddress, code));
            }

            DataNode node;

            if ((code & 0x80) == 0 || loadAsMotionIndexes.Contains(dataNodes.Count))
            {
                node = new MotionSF(gameSpec, currentAddress, NodeType.Motion8 + (units - 1));
            }
            else
            {
                node = new FunctionCall(gameSpec, currentAddress, NodeType.FunctionCall8 + (units - 1));
            }

            dataNodes.Add(node);
            currentAddress += (uint)node.SizeInBytes;
        }

        private void ReadFooter()
        {
            footer = new GenericNode(gameSpec, currentAddress, NodeType.ActionFooter);

            UpdateMotionIndexes();
            UpdateMtnFuncIndexes();
        }

        /// <summary>
        /// Indexes of the nodes that are motions.
        /// </summary>
        protected virtual void UpdateMotionIndexes()
        {
            motionIndexes.Clear();

            for (int i = 0; i < dataNodes.Count; i++)
            {
                if (dataNodes[i] is IMotion)
                {
                    motionIndexes.Add(i);
                }
            }
        }

        /// <summary>
        /// Indexes of the nodes that are motions or function calls, the rows of the node list.
        /// </summary>
        protected virtual void UpdateMtnFuncIndexes()
        {
            mtnFuncIndexes.Clear();

            for (int i = 0; i < dataNodes.Count; i++)
            {
                RawNodeType rawType = ((ActionNode)dataNodes[i]).RawType;

                if (rawType == RawNodeType.Motion || rawType == RawNodeType.FunctionCall)
                {
                    mtnFuncIndexes.Add(i);
                }
            }
        }
        #endregion

        #region Nodes
        public DataNode GetNode(int index)
        {
            return dataNodes[index];
        }

        /// <summary>
        /// -1 when no node of this action starts at nodeAddress.
        /// </summary>
        public int GetNodeIndex(uint nodeAddress)
        {
            return dataNodes.FindIndex(x => x.Address == nodeAddress);
        }

        /// <summary>
        /// Converts row indexes of the motion/function list into node indexes.
        /// </summary>
        protected int[] GetFromMtnFuncIndexes(int[] listIndexes)
        {
            return Array.ConvertAll(listIndexes, x => mtnFuncIndexes[x]);
        }

        public virtual int GetMtnFuncCount()
        {
            return mtnFuncIndexes.Count;
        }

        public virtual DataNode GetMtnFuncNode(int index)
        {
            return dataNodes[mtnFuncIndexes[index]];
        }

        public Tuple<RawNodeType, DataNode>[] GetMtnFunctionNodes()
        {
            return GetMtnFunctionNodes(Enumerable.Range(0, GetMtnFuncCount()).ToArray());
        }

        public Tuple<RawNodeType, DataNode>[] GetMtnFunctionNodes(int[] indexes)
        {
            return Array.ConvertAll(indexes, x =>
            {
                DataNode node = GetMtnFuncNode(x);
                return new Tuple<RawNodeType, DataNode>(((ActionNode)node).RawType, node);
            });
        }

        /// <summary>
        /// Drops the nodes at the given node indexes and returns how many went. The nodes after
        /// them close the gap in the ROM and the record shrinks. While an update map is set, the
        /// removals pass through it before the nodes leave the list, while they can still be
        /// found, and the moves after.
        /// </summary>
        public virtual int RemoveNodes(int[] indexes)
        {
            int[] sorted = indexes.Distinct().Where(x => x >= 0 && x < dataNodes.Count).OrderByDescending(x => x).ToArray();

            if (sorted.Length == 0)
            {
                return 0;
            }

            if (updateMap != null)
            {
                Array.ForEach(sorted, x => updateMap.AddRemove(dataNodes[x].Address));
                updateMap.Complete();
            }

            // An action without a record keeps the bytes it holds now as its own.
            InitializeRecord();

            Dictionary<DataNode, uint> original = GetNodeAddresses();

            for (int i = 0; i < sorted.Length; i++)
            {
                dataNodes.RemoveAt(sorted[i]);
            }

            Relayout(original, new DataNode[0]);

            if (record != null)
            {
                Resize(SizeInBytes);
            }

            CompleteNodeChange();

            return sorted.Length;
        }

        /// <summary>
        /// Inserts nodes, buffered copies such as clipboard items, before row position of the
        /// motion/function list (after the last node when position is past it). The record grows
        /// first, which may move the action; the nodes from there on move down and the copies are
        /// written into the gap.
        /// </summary>
        public virtual void InsertNodes(int position, DataNode[] nodes)
        {
            int index = position < mtnFuncIndexes.Count ? mtnFuncIndexes[position] : dataNodes.Count;

            // Taken before the resize, so the nodes of an action moved into free space pass
            // through the update map from where they were.
            Dictionary<DataNode, uint> original = GetNodeAddresses();

            // An action without a record (no base records) takes one for the bytes it holds now,
            // so it grows, or moves into free space, as any recorded action does.
            InitializeRecord();
            Resize(SizeInBytes + nodes.Sum(x => x.SizeInBytes));

            dataNodes.InsertRange(index, nodes);
            Relayout(original, nodes);

            CompleteNodeChange();
        }

        private Dictionary<DataNode, uint> GetNodeAddresses()
        {
            Dictionary<DataNode, uint> result = new Dictionary<DataNode, uint>();
            dataNodes.ForEach(x => result[x] = x.Address);
            return result;
        }

        /// <summary>
        /// Lays the nodes back to back from address + HeaderSize in list order, then the footer.
        /// A node that lands elsewhere takes its bytes along; a created node writes its buffered
        /// values at its place.
        /// </summary>
        private void Relayout(Dictionary<DataNode, uint> original, DataNode[] created)
        {
            byte[][] blocks = dataNodes.Select(x => created.Contains(x) ? null : gameSpec.Data.GetBlock(x.Address, x.SizeInBytes)).ToArray();
            byte[] footerBlock = footer != null ? gameSpec.Data.GetBlock(footer.Address, footer.SizeInBytes) : null;
            uint next = address + HeaderSize;

            for (int i = 0; i < dataNodes.Count; i++)
            {
                DataNode node = dataNodes[i];

                if (blocks[i] == null)
                {
                    node.SetAddress(next);
                    node.ApplyBuffer();

                    if (updateMap != null)
                    {
                        updateMap.AddCreated(next);
                    }
                }
                else
                {
                    gameSpec.Data.SetBlock(next, blocks[i]);

                    if (updateMap != null && original[node] != next)
                    {
                        updateMap.AddOld(original[node]);
                        updateMap.AddNew(next);
                    }

                    node.SetAddress(next);
                }

                next += (uint)node.SizeInBytes;
            }

            if (footer != null)
            {
                gameSpec.Data.SetBlock(next, footerBlock);
                footer.SetAddress(next);
            }
        }

        /// <summary>
        /// The guide keeps the new node count, which the next load reads first.
        /// </summary>
        private void CompleteNodeChange()
        {
            UpdateMotionIndexes();
            UpdateMtnFuncIndexes();

            gameSpec.ActionGuide.SetActionLength(address, dataNodes.Count);

            if (updateMap != null)
            {
                updateMap.Complete();
            }
        }

        /// <summary>
        /// A moved action takes its nodes along; the action map follows the new address.
        /// </summary>
        protected override void AfterSetAddress()
        {
            base.AfterSetAddress();

            uint oldAddress = nodeBase;
            dataNodes.ForEach(x => x.SetAddress(x.Address - oldAddress + address));

            if (footer != null)
            {
                footer.SetAddress(footer.Address - oldAddress + address);
            }

            if (gameSpec.ActionMap != null && gameSpec.ActionMap.Map.ContainsKey(oldAddress))
            {
                gameSpec.ActionMap.UpdateMap(oldAddress, address);
            }

            nodeBase = address;
        }
        #endregion

        #region Update map
        public void SetUpdateMap(ActionReference reference)
        {
            updateMap = new NodeUpdateMap(gameSpec, reference);
        }

        public void RemoveUpdateMap()
        {
            updateMap = null;
        }
        #endregion
    }
}
