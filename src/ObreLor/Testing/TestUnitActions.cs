/*
 * Checks that action groups, nested actions, jump references and the child-parent map of a
 * GameJJBA spec agree with each other and with the raw game data. Each validator walks actions or
 * nodes through the spec's traversal callbacks and reads raw pointer words with Data.Get32 where
 * needed. It passes a formatted message to TH.RFA for every disagreement. A validator sends a
 * success message to TH.RSA only when TH.HasFailure is false afterwards, and it returns the list
 * from TH.RQ. Group number 255 is handled apart: ValidateBaseGroupOffsets skips it, and
 * ValidateActionGroupData checks it against the unit's nested pointer arrays instead of a group
 * table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.GameData;
using ObreLor.Records;
using ObreLor.GameRom;
using ObreLor.UnitData;

namespace ObreLor.Testing
{
    public class TestUnitActions
    {
        public static List<Tuple<bool, string>> ValidateBaseGroupOffsets(GameSpec gameSpec)
        {
            if (!(gameSpec is GameJJBA))
            {
                return TH.RF("Game is not JJBA. Could not complete test");
            }

            GameJJBA specJJBA = ((GameJJBA)gameSpec);

            // These track the last unit and group seen, so each group's table is checked once, on
            // its first action. A new unit resets oldGroupNum, so group 0 of unit 1 is not
            // mistaken for group 0 of unit 0.
            int oldUnitNum = -1, oldGroupNum = -1;

            specJJBA.TraverseActions((unit, unitNum, group, groupNum, action, actionNum) =>
                {
                    if (oldUnitNum != unitNum)
                    {
                        oldUnitNum = unitNum;
                        oldGroupNum = -1;
                    }

                    if (oldGroupNum != groupNum)
                    {
                        oldGroupNum = groupNum;
                        // Group 255 returns only after oldGroupNum is set, so its later actions
                        // also return early without rechecking.
                        if (groupNum == 255)
                        {
                            return;
                        }

                        for (int i = 0; i < group.Count; i++)
                        {
                            uint offset = group.GetPointerOffset(i);
                            // Entries whose action GetMap resolves are not examined further; only
                            // entries where GetMap gives null go through the checks below.
                            UnitAction pointedAction = (UnitAction)group.RecordableList.GetMap(i);
                            if (pointedAction == null)
                            {
                                // Falls back to GetAction. If that is also null, the entry's
                                // offset cannot be resolved at all.
                                pointedAction = group.GetAction(i);
                                if (pointedAction == null)
                                {
                                    TH.RFA(string.Format("Pulled offset could not be resolved: {0:X2}, {1:X2}, {2:X2}, {3:X8}", unitNum, groupNum, i, offset));
                                }
                                else
                                {
                                    // A null map entry is accepted only when its offset is a base
                                    // in ChildParentMap. The word stored at that offset must point
                                    // at the action, that pointer must be a known node in the map,
                                    // and the base must map back to the action's address.
                                    if (specJJBA.ChildParentMap.ContainsBase(offset))
                                    {
                                        // Reads the 32-bit pointer stored at the group's pointer
                                        // offset.
                                        uint ptrInNode = specJJBA.Data.Get32(offset, 0);
                                        if (pointedAction.Address == ptrInNode)
                                        {
                                            if (specJJBA.ChildParentMap.ContainsBaseFromNode(ptrInNode))
                                            {
                                                uint a = specJJBA.ChildParentMap.GetChildOffsetFromBase(offset);
                                                if (a != pointedAction.Address)
                                                {
                                                    TH.RFA(string.Format("Pulled offset from map does not match action address: {0:X2}, {1:X2}, {2:X2}, {3:X8}, {4:X8}", unitNum, groupNum, actionNum, a, ptrInNode));
                                                }
                                            }
                                            else
                                            {
                                                TH.RFA(string.Format("Node offset does not exist for a base: {0:X2}, {1:X2}, {2:X2}, {3:X8}, {4:X8}", unitNum, groupNum, actionNum, offset, ptrInNode));
                                            }
                                        }
                                        else
                                        {
                                            TH.RFA(string.Format("Pulled action from base offset does not match action address: {0:X2}, {1:X2}, {2:X2}, {3:X8}, {4:X8}", unitNum, groupNum, actionNum, offset, ptrInNode));
                                        }
                                    }
                                    else
                                    {
                                        TH.RFA(string.Format("Null pointer in recordable list found, but no base offset found in child map: {0:X2}, {1:X2}, {2:X2}, {3:X8}", unitNum, groupNum, actionNum, offset));
                                    }
                                }
                            }
                        }
                    }
                });

            // The success message is sent only when TH.HasFailure is false.
            if (!TH.HasFailure)
            {
                TH.RSA("No errors found");
            }

            return TH.RQ();
        }

        public static List<Tuple<bool, string>> ValidateActionGroupData(GameSpec gameSpec)
        {
            if (!(gameSpec is GameJJBA))
            {
                return TH.RF("Game is not JJBA. Could not complete test");
            }

            GameJJBA specJJBA = ((GameJJBA)gameSpec);

            specJJBA.TraverseActions((unit, unitNum, group, groupNum, action, actionNum) =>
            {
                uint pulledAddress = 0;
                if (groupNum != 255)
                {
                    // Group tables hold one 32-bit action pointer per action, so action n's
                    // pointer is at group.Address + 4n. For example, action 3 of a group at 0x2000
                    // reads the word at 0x200C.
                    pulledAddress = group.Address + (uint)(actionNum * sizeof(uint));
                    if (specJJBA.Data.Get32(pulledAddress, 0) != action.Address)
                    {
                        TH.RFA(string.Format("Pulled address from group does not match action address: u:{0:X2}, g:{1:X2}, a:{2:X4}, actnAddr:{3:X8}",
                            unitNum, groupNum, actionNum, action.Address));
                        // Ends the check of this action only; the traversal continues with the
                        // next action.
                        return;
                    }
                }
                else
                {
                    // A nested action's pointer comes from NestedActionPtrs. When that entry is 0,
                    // NestedChildActionPtrs at the same index is used instead.
                    uint pointerAddress = unit.NestedActionPtrs[actionNum];

                    if (pointerAddress == 0)
                    {
                        pointerAddress = unit.NestedChildActionPtrs[actionNum];
                    }

                    if (pointerAddress != action.Address)
                    {
                        TH.RFA(string.Format("Nested action's address does not match in NestedActionPtrs: unit: {0:X2}, actionAddr: {1:X8}, indexNum: {2}", 
                            unit.Index, action.Address, actionNum));
                    }

                    // Also requires the unit's nested action at the same index to be this very
                    // action.
                    if (unit.GetNestedAction(actionNum).Address != action.Address)
                    {
                        TH.RFA(string.Format("Nested action's address does not extist as a key in NestedActions: unit: {0:X2}, actionAddr: {1:X8}, indexNum: {2}",
                            unit.Index, action.Address, actionNum));
                    }
                }
            });

            if (!TH.HasFailure)
            {
                TH.RSA("No errors found");
            }

            return TH.RQ();
        }

        public static List<Tuple<bool, string>> ValidateJumpsFromActions(GameSpec gameSpec)
        {
            if (!(gameSpec is GameJJBA))
            {
                return TH.RF("Game is not JJBA. Could not complete test");
            }

            GameJJBA specJJBA = ((GameJJBA)gameSpec);

            // For every node: an IContainsJumpJJ node must be a source in ReferenceHost, its jump
            // target must be a ReverseMap key, and that key's list must contain the node's
            // address. Any other node must not be a source.
            specJJBA.TraverseAllNodes(
                (u, un, g, gn, a, an, n, nn) =>
                    {
                        if (n is IContainsJumpJJ)
                        {
                            uint jump = ((IContainsJumpJJ)n).JumpAddress;
                            if (!specJJBA.ReferenceHost.MapFromSource.ContainsKey(n.Address))
                            {
                                TH.RFA(string.Format("Jump source not found: u:{0:X2}, g:{1:X2}, a:{2:X4}, n:{3:X2}, nodeAddress: {4:X8}, jumpAddress: {5:X8}",
                                    un, gn, an, nn, n.Address, jump));
                            }

                            if (!specJJBA.ReferenceHost.ReverseMap.ContainsKey(jump))
                            {
                                TH.RFA(string.Format("Jump target not found in map: u:{0:X2}, g:{1:X2}, a:{2:X4}, n:{3:X2}, nodeAddress: {4:X8}, jumpAddress: {5:X8}",
                                    un, gn, an, nn, n.Address, jump));
                                // Without a ReverseMap entry the source-list check below cannot
                                // run, so the callback returns for this node.
                                return;
                            }

                            // FindIndex gives -1 when the node's address is absent from the
                            // target's list of sources.
                            if (specJJBA.ReferenceHost.ReverseMap[jump].FindIndex(x => x == n.Address) == -1)
                            {
                                TH.RFA(string.Format("Jump target found, but source not found: u:{0:X2}, g:{1:X2}, a:{2:X4}, n:{3:X2}, nodeAddress: {4:X8}, jumpAddress: {5:X8}",
                                    un, gn, an, nn, n.Address, jump));
                            }
                        }
                        else
                        {
                            if (specJJBA.ReferenceHost.MapFromSource.ContainsKey(n.Address))
                            {
                                TH.RFA(string.Format("Jump source found, but not a jump containing node: u:{0:X2}, g:{1:X2}, a:{2:X4}, n:{3:X2}, nodeAddress: {4:X8}",
                                    un, gn, an, nn, n.Address));
                            }
                        }
                    });

            if (!TH.HasFailure)
            {
                TH.RSA("No errors found");
            }

            return TH.RQ();
        }

        public static List<Tuple<bool, string>> ValidateReferenceHost(GameSpec gameSpec)
        {
            if (!(gameSpec is GameJJBA))
            {
                return TH.RF("Game is not JJBA. Could not complete test");
            }

            GameJJBA specJJBA = ((GameJJBA)gameSpec);

            // Each source key must be a node address in ActionNodeMap, the node it leads to must
            // contain a jump, and that node's jump target must be a ReverseMap key. A failure at
            // one step skips the later steps for that key.
            foreach (uint key in specJJBA.ReferenceHost.MapFromSource.Keys.ToArray())
            {
                if (!specJJBA.ActionNodeMap.Map.ContainsKey(key))
                {
                    TH.RFA(string.Format("validating sources - source key not found in action map. Cannot continue: nodeAddr:{0:X8}", key));
                    continue;
                }

                // Only the first reference listed for the address is used to find the node.
                ActionReference reference = specJJBA.ActionNodeMap.Map[key][0];
                DataNode node = specJJBA.GetNode(reference);
                if (!(node is IContainsJumpJJ))
                {
                    TH.RFA(string.Format("Pulled node doesnt contain a jump: u:{0:X2}, g:{1:X2}, a:{2:X4}, n:{3:X2}, nodeAddress: {4:X8}",
                        reference.UnitNum, reference.GroupNum, reference.ActionNum, reference.DataNum, node.Address));
                    continue;
                }

                uint jumpTarget = ((IContainsJumpJJ)node).JumpAddress;

                if (!specJJBA.ReferenceHost.ReverseMap.ContainsKey(jumpTarget))
                {
                    TH.RFA(string.Format("Jump address pulled from node does not exist: u:{0:X2}, g:{1:X2}, a:{2:X4}, n:{3:X2}, nodeAddress: {4:X8}, jumpAddress: {5:X8}",
                        reference.UnitNum, reference.GroupNum, reference.ActionNum, reference.DataNum, node.Address, jumpTarget));
                }
            }
            
            // Reverse direction: every source address listed under a target must itself be a key
            // in MapFromSource.
            foreach (uint key in specJJBA.ReferenceHost.ReverseMap.Keys.ToArray())
            {
                foreach (uint val in specJJBA.ReferenceHost.ReverseMap[key].ToArray())
                {
                    if (!specJJBA.ReferenceHost.MapFromSource.ContainsKey(val))
                    {
                        TH.RFA(string.Format("validating reverse map - source key not found in action map: nodeAddr:{0:X8}", val));
                    }
                }
            }

            // The success message is sent only when TH.HasFailure is false after both passes.
            if (!TH.HasFailure)
            {
                TH.RSA("No errors found");
            }

            return TH.RQ();
        }
    }
}
