using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.GameData;
using ObreLor.GameUnit;
using ObreLor.UnitData;
using ObreLor.GameRom;
using ObreLor.Data;
using ObreLor.Sprites.JJ;
using ObreLor.Sprites;

namespace ObreLor.GameUnit
{
    /// <summary>
    /// Walks one chain of records from Address. Records already in allNodes are reused and the rest
    /// are decoded. For every address, the walk records whether that record ends its chain.
    /// </summary>
    public class ActionTemporaryJJ
    {
        private List<DataNode> dataNodes;
        private bool blindLoad;

        public uint Address { get; set; }
        public bool IsChild { get; set; }
        public List<DataNode> DataNodes
        {
            get
            {
                return dataNodes;
            }
        }

        public bool BlindLoad
        {
            get
            {
                return blindLoad;
            }
        }

        /// <summary>
        /// Find the index of a sub DataNode.
        /// </summary>
        /// <param name="potentialChild">Child sub DataNode to be looking for.</param>
        /// <returns>The index of the sub DataNode if found. -1 for failure.</returns>
        public int GetParentNodeIndex(ActionTemporaryJJ potentialChild)
        {
            int subNodeIndex = this.dataNodes.FindIndex(x => x.Address == potentialChild.Address);
            // A match at index 0 is also returned as -1, so only nodes after the first count.
            return subNodeIndex < 1 ? -1 : subNodeIndex;
        }

        /// <summary>
        /// Create a new Action via the address. Only 1 instance of this exists in game.
        /// </summary>
        /// <param name="gameSpec">Specifications of game.</param>
        /// <param name="address">Starting Address for a Move.</param>
        /// <param name="allNodes">Stores all nodes. This is a reference container.</param>
        /// <param name="endNode">Contains whether a node is the last in an action chain by address. This is a reference container.</param>
        /// <param name="nestedPtrs">A hold of Nested Pointers. Used to create actions based on these pointers. This is a reference container.</param>
        /// <param name="count">How many nodes to read from. If 0, read I guess until null terminator.</param>
        /// <param name="addNodeAction">Action to execute for modules that might want to look at the nodes being added.</param>
        /// <param name="onFind0x0E">Action to soley execute for ActionJump_x0E on this function. This is for the PullJJ module that needs to look for this type of node.</param>
        /// <param name="end">Address to stop reading at.</param>
        /// <param name="srcBlindLoad">Tells this function to force source NodeType until end is reached, no matter what value comes first.</param>
        public ActionTemporaryJJ(GameSpec gameSpec, uint address, ref Dictionary<uint, DataNode> allNodes,
            ref Dictionary<uint, bool> endNode, ref List<uint> nestedPtrs, int count,
            Action<uint, int, DataNode> addNodeAction = null, Action<uint, int> onFind0x0E = null, 
            uint end = 0x00, bool srcBlindLoad = false)
        {
            this.blindLoad = srcBlindLoad;
            this.Address = address;
            this.dataNodes = new List<DataNode>();
            int counter = 0;

            bool endNodeFound = false;
            bool foundNullTerminator = false;

            // Records are contiguous: each one starts where the previous one ends, by SizeInBytes.
            uint nextAddress = address;

            while (!endNodeFound)
            {
                DataNode src = null;

                // A known record is reused, not decoded again. This relies on endNode holding an
                // entry for every address in allNodes; the decode branch below writes both
                // together.
                if (allNodes.ContainsKey(nextAddress))
                {
                    if (!srcBlindLoad)
                    {
                        this.dataNodes.Add(allNodes[nextAddress]);
                        if (endNode[nextAddress] || counter + 1 == count)
                            endNodeFound = true;

                        nextAddress += (uint)allNodes[nextAddress].SizeInBytes;
                        counter++;
                    }
                    else
                    {
                        // In blind load, reaching any already-known address stops the walk without
                        // adding that record. If the start address is already known, the chain
                        // stays empty.
                        endNodeFound = true;
                    }
                }
                else
                {
                    // A first word of 0x20 selects the 0x20 motion records. Anything else is
                    // dispatched on the first byte alone.
                    ushort firstWord = gameSpec.Data.Get16(nextAddress, 0);
                    switch (firstWord)
                    {
                        case 0x20:
                            //This is a bit shakey. I'm failing to find a flag anywhere. This is testing a byte against a value that sometimes isn't indicitive of the last node recorded at time of testing.
                            //*Barely* possible to get a false positive. Doable in most cases
                            //But there has to be a solid way to test this...
                            endNodeFound = false;
                            // The high bit of byte 0x02 is taken as the end flag.
                            if ((gameSpec.Data.Get8(nextAddress, 0x02) & 0x80) == 0x80)
                            {
                                endNodeFound = true;
                            }

                            byte testByte = gameSpec.Data.Get8(nextAddress, 0x03);
                            uint testNode = gameSpec.Data.Get32(nextAddress, 0x04);
                            // Offset 0x1C is where the following record is expected to start. end
                            // is compared against that same position.
                            ushort testNext = gameSpec.Data.Get16(nextAddress, 0x1C);

                            bool endFound = nextAddress + 0x1C == end;

                            // If the following record is not another 0x20 and end is not reached,
                            // this is Motion32. Otherwise byte 0x03 must be 0x04, or end must be
                            // reached; any other case throws.
                            if (testNext != 0x20 && !endFound)
                            {
                                src = new MotionJJ32(gameSpec, nextAddress, NodeType.Motion32);
                            }
                            else if (testByte == 0x04 || endFound)
                            {
                                src = new MotionJJ_NoSprite(gameSpec, nextAddress, NodeType.MotionJJ_NoSprite);
                            }
                            else
                            {
                                throw new InvalidOperationException("Test");
                            }

                            // Reaching end stops the chain even when the flag bit is clear. With
                            // the default end of 0, this only matches at address 0xFFFFFFE4.
                            if (endFound)
                            {
                                endNodeFound = true;
                            }

                            break;
                        default:
                            byte testFirst = gameSpec.Data.Get8(nextAddress, 0x00);
                            switch (testFirst)
                            {
                                // 0x01, 0x0E and 0x0F always end the chain, and 0x02 ends it only
                                // when its flag bit is set. The other types continue to the next
                                // record.
                                case 0x01:
                                    src = new ActionNode_x01(gameSpec, nextAddress, NodeType.Action_x01);
                                    endNodeFound = true;
                                    break;
                                case 0x02:
                                    src = new MotionJJ12(gameSpec, nextAddress, NodeType.Motion12);

                                    //This is a bit shakey. I'm failing to find a flag anywhere. This is testing a byte against a value that sometimes isn't indicitive of the last node recorded at time of testing.
                                    //Only used for branch actions. Shouldn't require to check for flag.
                                    //Example: 00E7E968
                                    if ((gameSpec.Data.Get8(nextAddress, 0x02) & 0x80) == 0x80)
                                    {
                                        endNodeFound = true;
                                    }
                                    break;
                                case 0x03:
                                    src = new ActionNode_x03(gameSpec, nextAddress, NodeType.Action_x03);
                                    //Doesn't end node.
                                    break;
                                case 0x04:
                                    src = new ActionNode_x04(gameSpec, nextAddress, NodeType.Action_x04);
                                    break;
                                case 0x05:
                                    src = new ActionNode_x05(gameSpec, nextAddress, NodeType.Action_x05);
                                    break;
                                case 0x06:
                                    src = new ActionNode_x06(gameSpec, nextAddress);
                                    break;
                                case 0x07:
                                    src = new ActionNode_x07(gameSpec, nextAddress);
                                    break;
                                case 0x08:
                                    src = new ActionNode_x08(gameSpec, nextAddress);
                                    break;
                                case 0x0B:
                                    src = new ActionNode_x0B(gameSpec, nextAddress, NodeType.Action_x0B);
                                    break;
                                case 0x0C:
                                    src = new ActionNode_x0C(gameSpec, nextAddress, NodeType.Action_x0C);
                                    //Doesn't end node.
                                    break;
                                case 0x0D:
                                    src = new ActionNode_x0D(gameSpec, nextAddress, NodeType.Action_x0D);
                                    break;
                                case 0x10:
                                    src = new ActionNode_x10(gameSpec, nextAddress, NodeType.Action_x10);
                                    break;
                                case 0x0E:
                                    src = new ActionNode_x0E(gameSpec, nextAddress, NodeType.Action_x0E);

                                    // Counts the consecutive 32-bit values from offset 4 that fall
                                    // in [0x6100000, 0x7000000). For example, in-range values at
                                    // +4 and +8 followed by an out-of-range value at +12 give
                                    // levelCount 2.
                                    int findLevelsOffset = 4;
                                    uint baseLevelAddr = gameSpec.Data.Get32(nextAddress, findLevelsOffset);
                                    int levelCount = 0;

                                    while (baseLevelAddr >= 0x6100000 && baseLevelAddr < 0x7000000)
                                    {
                                        levelCount++;
                                        findLevelsOffset += 4;
                                        baseLevelAddr = gameSpec.Data.Get32(nextAddress, findLevelsOffset);
                                    }

                                    if (levelCount == 0)
                                    {
                                        throw new Exception("Not expecint pull amount to be 0 here");
                                    }

                                    if (onFind0x0E != null)
                                    {
                                        // The callback runs before the node is stored or passed to
                                        // addNodeAction.
                                        onFind0x0E.Invoke(nextAddress, levelCount);
                                    }

                                    endNodeFound = true;
                                    break;
                                case 0x0F:
                                    src = new ActionNode_x0F(gameSpec, nextAddress, NodeType.Action_x0F);
                                    endNodeFound = true;
                                    break;
                                case 0x12:
                                    src = new ActionNode_x12(gameSpec, nextAddress, NodeType.Action_x12);
                                    break;
                                // A 0x00 byte produces no node. The previously added node is
                                // marked as the end instead.
                                case 0x00:
                                    endNodeFound = true;
                                    foundNullTerminator = true;
                                    break;
                                default:
                                    // An unknown first byte throws, reporting the address and the
                                    // byte.
                                    throw new InvalidOperationException(String.Format("Start is not supported: {0:X8}, {1:X2}", nextAddress, testFirst));
                            }
                            break;
                    }

                    if (!foundNullTerminator)
                    {
                        // src is set here, because every non-terminator case assigns it or throws.
                        this.dataNodes.Add(src);

                        if (!allNodes.ContainsKey(src.Address))
                            allNodes[src.Address] = src;

                        if (src is IContainsJumpJJ)
                        {
                            uint jumpAddress = ((IContainsJumpJJ)src).JumpAddress;

                            // Each jump target is queued once. A jump back to this chain's own
                            // start is not queued, so the start is not walked again.
                            if (!nestedPtrs.Contains(jumpAddress) && jumpAddress != address)
                                nestedPtrs.Add(jumpAddress);
                        }

                        // The end flag is stored per address, so a later walk that reaches this
                        // record stops in the same place.
                        endNode[nextAddress] = endNodeFound;

                        // counter equals this node's index in dataNodes, because it rises once for
                        // every node added.
                        if (addNodeAction != null)
                            addNodeAction.Invoke(nextAddress, counter, src);

                        nextAddress += (uint)src.SizeInBytes;
                        counter++;

                        // A count of 0 or less never matches once counter is 1 or more, so it
                        // means no limit.
                        if (counter == count)
                            endNodeFound = true;
                    }
                    else
                    {
                        // If the chain begins with a terminator, dataNodes is empty and Last()
                        // throws.
                        endNode[this.dataNodes.Last().Address] = true;
                    }
                }
            }
        }

        public void IterateNodes(Action<uint, int, DataNode> sourceAction)
        {
            if (sourceAction == null)
                throw new ArgumentException("Source action must be set");

            // Indices match the counter given to addNodeAction.
            for (int i = 0; i < dataNodes.Count; i++)
            {
                DataNode cNode = this.dataNodes[i];
                sourceAction.Invoke(cNode.Address, i, cNode);
            }
        }
    }
}
