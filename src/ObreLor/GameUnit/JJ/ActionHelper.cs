using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.Data;
using ObreLor.GameData;
using ObreLor.GameRom;
using ObreLor.UnitData;
using ObreLor.User;

namespace ObreLor.GameUnit.JJ
{
    /// <summary>
    /// Builds each unit's action data and records every place a data node is referenced, so edits
    /// can reach all copies.
    /// </summary>
    public static class ActionHelper
    {
        /// <summary>
        /// Initiates references for all actions and nodes using the provided GameData source.
        /// </summary>
        /// <param name="spec">Source data to use for initiating action data</param>
        public static void Init(GameJJBA spec)
        {
            // Actions missing from the guide's length table get a length of -1.
            Dictionary<uint, int> actSizes = ((User.ActionGuide)spec.GuideMaster.GetGuide("ActionGuide")).ActionLengths;
            Func<uint, int> lenFetcher = (uint ptr) => { return actSizes.ContainsKey(ptr) ? actSizes[ptr] : -1; };

            // Both maps are declared outside the unit loop, so their contents carry over from one
            // unit to the next.
            Dictionary<uint, DataNode> nodeLib = new Dictionary<uint, DataNode>();  // Used for nodes we need to ensure are only added once per reference
            Dictionary<uint, bool> actCheckMap = new Dictionary<uint, bool>();  // Used to quickly check if we've already scanned the action while looking for nested actions

            // List of ptr/node references to support editing (Globally to all references with an optional subsection for sequential groups)
            Dictionary<uint, List<ActionReference>> nodeMap = new Dictionary<uint, List<ActionReference>>();

            // Host object for any future support of inter-unit references
            ReferenceHost refHost = new ReferenceHost(spec);

            // The pending arrays below are indexed by unit number.
            int unitCount = spec.UnitSpec.TotalUnitCount;
            
            // Initiate these here, since we track their indexes elsewhere
            spec.PendingNestedActions = new List<uint>[unitCount];
            spec.PendingNestedGroups = new List<Tuple<uint, int>>[unitCount];
            spec.PendingParentActionMap = new Dictionary<uint, ActionTemporaryJJ>[unitCount];

            // A fresh map on every call drops earlier detections, but later units still see what
            // earlier units added to it.
            spec.ChildParentMap = new ChildParentMap(spec);


            for (int unitCtr = 0; unitCtr < unitCount; unitCtr++)
            {
                // One list per table group, then one per nested group. List position is the group
                // index stored in ActionReference.
                List<List<uint>> actGroupMap = new List<List<uint>>();

                ThrowSpecJJBA.GetActionOffsets(spec, unitCtr);

                uint[] actionGroupPtrs = ((UnitSpecJJBA)spec.UnitSpecJJ).ActionAddresses[unitCtr];

                List<uint> remainAddresses = new List<uint>();  // Pointers left to scan in the current group
                List<uint> newAddresses = new List<uint>();     // Pointers found while scanning the current group
                Dictionary<uint, ActionTemporaryJJ> tempDict = new Dictionary<uint, ActionTemporaryJJ>();    // Caching dictionary for all actions we've scanned
                Dictionary<uint, ActionTemporaryJJ> actionDict = new Dictionary<uint, ActionTemporaryJJ>();   // Dictionary of only the actions we verified are parent actions (may be more than one)

                Dictionary<uint, List<uint>> nestedGroup = new Dictionary<uint, List<uint>>(); // New format for detecting nested actions
                Dictionary<uint, uint> childToParentMap = new Dictionary<uint, uint>(); // Used temporarily to associate child with potential parent actions

                RomPointerMap nestedActions = new RomPointerMap(spec);    // Used temporarily to test each child action for being encased within a parent action

                ActionTemporaryJJ lastDef = null;    // Latest scan result


                // Scan for actions via predefined action ptr tables
                for (int groupCtr = 0; groupCtr < actionGroupPtrs.Length; groupCtr++)
                {
                    // These pointers would otherwise evaluate to an address in ROM - Stoped working at this location
                    if (actionGroupPtrs[groupCtr] == 0x068C8584 || actionGroupPtrs[groupCtr] == 0x068D3F94)
                    {
                        throw new Exception("Unhandled exception. Location has a known issue");
                    }

                    // The 16-bit value just before the table holds the last index. For example
                    // 0x0005 means 6 pointers spanning 24 bytes.
                    int actCount = (int)spec.Data.Get16(actionGroupPtrs[groupCtr], -2) + 1;

                    // Added before the entries so that actGroupMap[groupCtr] lines up with the
                    // table group.
                    actGroupMap.Add(new List<uint>());

                    for (int actionCtr = 0; actionCtr < actCount; actionCtr++)
                    {
                        // Address of the pointer slot itself. For example actionCtr 3 gives table
                        // + 12.
                        uint ptrSource = actionGroupPtrs[groupCtr] + (uint)(actionCtr * 4);
                        uint ptr = spec.Data.Get32(actionGroupPtrs[groupCtr], actionCtr * 4);

                        // Empty slots are not added to actGroupMap, so list positions can differ
                        // from actionCtr, which ActionReference keeps using.
                        if (ptr == 0xFFFFFFFF || ptr == 0)
                        {
                            continue;
                        }

                        // Slot-to-target pairs are turned into child/parent entries once the unit
                        // is done, unless the target proves to be a parent.
                        nestedActions.AddReference(ptrSource, ptr);

                        // tempDict is per unit, so a pointer shared by two units is scanned once
                        // for each. The callbacks capture the loop variables themselves, not
                        // copies, so they only record the right position while the loop has not
                        // moved on.
                        if (!tempDict.ContainsKey(ptr))
                        {
                            // Initial Reference
                            tempDict[ptr] = new ActionTemporaryJJ(spec, ptr, ref nodeLib, ref actCheckMap, ref remainAddresses, lenFetcher(ptr),
                                (uint nodeAddr, int nodeIndex, DataNode nodeData) =>
                                {
                                    // Extra Step During Initial Scan: Track References
                                    if (!nodeMap.ContainsKey(nodeAddr))
                                    {
                                        nodeMap[nodeAddr] = new List<ActionReference>();
                                    }

                                    nodeMap[nodeAddr].Add(new ActionReference(unitCtr, groupCtr, actionCtr, nodeIndex));

                                    if (nodeData is IContainsJumpJJ)
                                    {   // For detecting jump references outside of Action Refs
                                        refHost.AddReference(nodeAddr, ((IContainsJumpJJ)nodeData).JumpAddress);
                                    }
                                },
                                (uint grpAddr, int size) =>
                                {
                                    // New Addendum: Nested Groups
                                    if(!nestedGroup.ContainsKey(grpAddr))
                                    {
                                        // Child addresses start 4 bytes past the header. Only the
                                        // first size reported for a header is kept.
                                        nestedGroup[grpAddr] = spec.Data.GetAddressList(grpAddr + 4, size);
                                    }
                                });

                        }
                        else
                        {
                            // If we've already scanned the data once, just save a reference
                            tempDict[ptr].IterateNodes((uint addr, int nodeIndex, DataNode node) =>
                            {
                                // Compile the node and its occurences together if necessary
                                if (!nodeMap.ContainsKey(addr))
                                {
                                    // A repeated action only adds references. Its nodes must
                                    // already have a list from the first scan.
                                    throw new Exception("We should already have a list of references here");
                                }

                                nodeMap[addr].Add(new ActionReference(unitCtr, groupCtr, actionCtr, nodeIndex));
                            });
                        }

                        // Repeats are kept, so the list follows table order, duplicates included.
                        actGroupMap[groupCtr].Add(ptr);
                        
                    }
                }


                // Prereq - All Action pointers should already be in Remain/Temp set
                // Handle Nested Groups Here
                List<uint> nestedHeaders = nestedGroup.Keys.ToList();
                // Headers are sorted ascending, the same order FormatNestedGroups uses. Nested
                // group i in both places is therefore the same group.
                nestedHeaders.Sort();
                uint[] nestedPtrs = nestedHeaders.ToArray();

                for (int i = 0; i < nestedPtrs.Length; i++)
                {
                    // Nested group i sits at index actionGroupPtrs.Length + i, after all table
                    // groups.
                    actGroupMap.Add(new List<uint>());
                    // For each defined nested group...
                    uint groupHeader = nestedPtrs[i];
                    List<uint> groupActs = nestedGroup[groupHeader];

                    for (int actionCtr = 0; actionCtr < groupActs.Count; actionCtr++)
                    {
                        // for each child action within the group...
                        uint ptr = groupActs[actionCtr];
                        // For example header 0x1000 with actionCtr 2 gives 0x100C.
                        uint ptrSource = groupHeader + 4 + (uint)(actionCtr * 4);

                        // Contine Process
                        nestedActions.AddReference(ptrSource, ptr);

                        // Nested groups may not hold another group header, so the group callback
                        // throws.
                        if (!tempDict.ContainsKey(ptr))
                        {
                            // Initial Reference
                            tempDict[ptr] = new ActionTemporaryJJ(spec, ptr, ref nodeLib, ref actCheckMap, ref remainAddresses, lenFetcher(ptr),
                                (uint nodeAddr, int nodeIndex, DataNode nodeData) =>
                                {
                                    // Extra Step During Initial Scan: Track References
                                    if (!nodeMap.ContainsKey(nodeAddr))
                                    {
                                        nodeMap[nodeAddr] = new List<ActionReference>();
                                    }

                                    nodeMap[nodeAddr].Add(new ActionReference(unitCtr, actionGroupPtrs.Length + i, actionCtr, nodeIndex));

                                    if (nodeData is IContainsJumpJJ)
                                    {   // For detecting jump references outside of Action Refs
                                        refHost.AddReference(nodeAddr, ((IContainsJumpJJ)nodeData).JumpAddress);
                                    }
                                }, 
                                (uint x, int y) =>
                                {
                                    // Shouldn't be used
                                    throw new Exception("Not expecting 0x0E here");
                                });
                        }
                        else
                        {
                            // If we've already scanned the data once, just save a reference
                            tempDict[ptr].IterateNodes((uint addr, int nodeIndex, DataNode node) =>
                            {
                                // Compile the node and its occurences together if necessary
                                if (!nodeMap.ContainsKey(addr))
                                {
                                    throw new Exception("We should already have a list of references here");
                                }

                                nodeMap[addr].Add(new ActionReference(unitCtr, actionGroupPtrs.Length + i, actionCtr, nodeIndex));
                            });
                        }

                        actGroupMap[actionGroupPtrs.Length + i].Add(ptr);
                    }
                }


                // Identify Nested Actions Temporarily
                List<ActionTemporaryJJ> orderedActions = null;
                // Addresses found outside the tables. Each is later registered as a child unless
                // it turns out to be a parent.
                HashSet<uint> nestedAdditions = new HashSet<uint>();
                
                // On the base ROM nested actions are found by scanning. On any other ROM they are
                // read from the GuideNestedAction list.
                if (spec.IsBaseRom)
                {
                    List<uint> tempRemain = new List<uint>();
                    List<uint> tempSource = new List<uint>();
                    tempSource.AddRange(remainAddresses);
                    
                    // Force Update!
                    do
                    {
                        newAddresses.Clear();
                        // Walks backwards so RemoveAt(i) doesn't shift entries not yet visited.
                        // Entries appended during the pass are not visited in it.
                        for (int i = tempSource.Count - 1; i >= 0; i--)
                        {
                            // Skips addresses that are already a known node or a scanned action.
                            if (!nodeLib.ContainsKey(tempSource[i]) && !tempDict.ContainsKey(tempSource[i]))
                            {
                                // Scan for it
                                tempDict[tempSource[i]] = new ActionTemporaryJJ(spec, tempSource[i], ref nodeLib, ref actCheckMap, ref newAddresses, lenFetcher(tempSource[i]), null, 
                                    (uint x, int y) =>
                                    {
                                        // Shouldn't be used
                                        throw new Exception("Not expecting 0x0E here");
                                    }, 0);

                                tempSource.Add(tempSource[i]);
                                nestedAdditions.Add(tempSource[i]);
                            }
                            else
                            {
                                tempSource.RemoveAt(i);
                            }
                        }
                        // The next round scans only addresses found in this round. The loop ends
                        // when a round finds none.
                        tempRemain.AddRange(tempSource);
                        tempSource.Clear();
                        tempSource.AddRange(newAddresses);

                    } while (newAddresses.Count > 0);

                    // From here remainAddresses holds the addresses kept by the rounds above, not
                    // the original list.
                    remainAddresses = tempRemain;

                    for (int i = 0; i < actGroupMap.Count; i++)
                    {
                        if (actGroupMap[i].Count > 0)
                        {
                            // Identify the possibility of a list issue by checking the address of the "ending node" relative to our data's location, and the absolute next location
                            Dictionary<uint, ActionTemporaryJJ> checkMap = new Dictionary<uint, ActionTemporaryJJ>();

                            for (int j = 0; j < actGroupMap[i].Count; j++)
                            {
                                // Tables can repeat a pointer, so each action is checked once.
                                if (!checkMap.ContainsKey(actGroupMap[i][j]))
                                {
                                    checkMap[actGroupMap[i][j]] = tempDict[actGroupMap[i][j]];
                                }
                            }

                            // Sorted by address, so the last entry is the highest action in the
                            // group.
                            List<ActionTemporaryJJ> checkList = checkMap.Values.ToList<ActionTemporaryJJ>().OrderBy<ActionTemporaryJJ, uint>((x) => { return x.Address; }).ToList<ActionTemporaryJJ>();

                            uint nextAct = 0;

                            if (checkList.Count > 0)
                            {
                                // Get The Actual Address
                                ActionTemporaryJJ tempAct = checkList[checkList.Count - 1];
                                DataNode lastNode = tempAct.DataNodes[tempAct.DataNodes.Count - 1];
                                // End of the group's data is the byte after the last node. For
                                // example a node at 0x1000 of size 0x10 gives 0x1010.
                                nextAct = (uint)(lastNode.SizeInBytes + lastNode.Address);

                                // Apply a manual offset
                                if (newLimitOffsets.ContainsKey(nextAct))
                                {
                                    nextAct = newLimitOffsets[nextAct];
                                }
                            }

                            // Zero means no end address was computed for this group.
                            if (nextAct != 0)
                            {
                                for (int j = 0; j < checkList.Count; j++)
                                {
                                    // Don't bother checking if the data ends with returns commands
                                    DataNode lastNode = checkList[j].DataNodes[checkList[j].DataNodes.Count - 1];

                                    if (lastNode.GetNodeType() == NodeType.Action_x0E)
                                    {
                                        continue;
                                    }

                                    // Any gap between an action's end and the group end is scanned
                                    // as further actions, stopping at nextAct or at an already
                                    // scanned node.
                                    uint tempNext = lastNode.Address + (uint)(lastNode.SizeInBytes);

                                    // Scan Value until it matches the next action ptr
                                    while (tempNext != nextAct)
                                    {
                                        if (nodeLib.ContainsKey(tempNext))
                                        {
                                            // Stop once we reach data that's part of an already scanned action
                                            break;
                                        }

                                        // Add to List of nested actions
                                        remainAddresses.Add(tempNext);
                                        nestedAdditions.Add(tempNext);

                                        tempDict[tempNext] = new ActionTemporaryJJ(spec, tempNext, ref nodeLib, ref actCheckMap, ref newAddresses, lenFetcher(tempNext), null,                                      (uint x, int y) =>
                                        {
                                            // Shouldn't be used
                                            throw new Exception("Not expecing 0x0E Here");
                                        }, nextAct, true);

                                        DataNode tempLastNode = tempDict[tempNext].DataNodes.Last();
                                        // The next candidate starts where the action just scanned
                                        // ends.
                                        tempNext = tempLastNode.Address + (uint)(tempLastNode.SizeInBytes);
                                    }
                                }

                                orderedActions = tempDict.Values.ToList<ActionTemporaryJJ>().OrderBy<ActionTemporaryJJ, uint>((x) => { return x.Address; }).ToList<ActionTemporaryJJ>();
                            }
                        }
                    }

                    orderedActions = tempDict.Values.ToList<ActionTemporaryJJ>().OrderBy<ActionTemporaryJJ, uint>((x) => { return x.Address; }).ToList<ActionTemporaryJJ>();
                }
                else
                {

                    // Load up the replacement information the code can take a little while to load (like under a second mind you but still)
                    GuideNestedAction nestedActionRomInfo = (GuideNestedAction)spec.GuideMaster.GetGuide("GuideNestedAction");

                    // A non-base ROM needs the guide's per-unit list, so a missing map stops
                    // loading.
                    if (nestedActionRomInfo.NestedActionMap == null)
                    {
                        throw new InvalidOperationException("NestedActionMap cannot be null on a non-base rom");
                    }

                    // Unit Specific Addresses
                    List<uint> nestedAddressPerUnit = nestedActionRomInfo.NestedActionMap[unitCtr];
                    
                    for (int i = 0; i < nestedAddressPerUnit.Count; i++)
                    {
                        uint action = nestedAddressPerUnit[i];
            
                        tempDict[action] = new ActionTemporaryJJ(spec, action, ref nodeLib, ref actCheckMap, ref remainAddresses, lenFetcher(action), null, null, 0);
                    }
                    orderedActions = tempDict.Values.ToList<ActionTemporaryJJ>().OrderBy<ActionTemporaryJJ, uint>((x) => { return x.Address; }).ToList<ActionTemporaryJJ>();
                }
                

                // Walks actions in address order. Each one is a child if the latest parent
                // contains it or the map already names it, otherwise it becomes the new parent.
                ActionTemporaryJJ prevAction = lastDef = null;

                if (orderedActions.Count > 0)
                {
                    // The first action is always a "parent" act
                    lastDef = orderedActions[0];
                    lastDef.IsChild = false;
                    actionDict[lastDef.Address] = lastDef;
                }

                for (int i = 1; lastDef != null && i < orderedActions.Count; i++)
                {
                    prevAction = orderedActions[i];

                    int parentActIndex = lastDef.GetParentNodeIndex(prevAction);

                    // New Method Tracking - Verify we haven't identified this child data in our new nested format
                    bool containsChild = spec.ChildParentMap.ContainsChild(prevAction.Address);

                    // Update to compare nodes directly
                    if (parentActIndex != -1 || spec.ChildParentMap.ContainsChild(prevAction.Address))
                    {
                        prevAction.IsChild = true;

                        // Save Parent Action for Child Matching later
                        uint parentAddress;
                        
                        // A parent already named in the map wins over the latest parent in address
                        // order.
                        if (containsChild)
                        {
                            parentAddress = spec.ChildParentMap.GetParentAddress(prevAction.Address);
                        }
                        else
                        {
                            parentAddress = lastDef.Address;
                        }

                        // Only the first parent found for a child is kept.
                        if (!childToParentMap.ContainsKey(prevAction.Address))
                        {
                            childToParentMap[prevAction.Address] = parentAddress;
                        }
                        
                    }
                    else
                    {
                        lastDef = prevAction;
                        lastDef.IsChild = false;
                        actionDict[lastDef.Address] = lastDef;
                    }
                }


                // Walks backwards because entries are removed. Scanned addresses get references
                // under group 255; unscanned ones are dropped.
                for (int j = remainAddresses.Count - 1; j >= 0; j--)
                {
                    // remove all nested actions that were never detected as child actions from the remaining list
                    if (tempDict.ContainsKey(remainAddresses[j]))
                    {
                        // Update the ReferenceMap here since we know this data is correct
                        for (int k = 0; k < tempDict[remainAddresses[j]].DataNodes.Count; k++)
                        {
                            DataNode cachedNode = tempDict[remainAddresses[j]].DataNodes[k];

                            if (!nodeMap.ContainsKey(cachedNode.Address))
                            {
                                nodeMap[cachedNode.Address] = new List<ActionReference>();
                            }

                            nodeMap[cachedNode.Address].Add(new ActionReference(unitCtr, 255, j, k));

                            if (cachedNode is IContainsJumpJJ)
                            {   // For detecting jump references outside of Action Refs
                                refHost.AddReference(cachedNode.Address, ((IContainsJumpJJ)cachedNode).JumpAddress);
                            }
                        }
                    }
                    else
                    {
                        uint tmpPtr = remainAddresses[j];
                        remainAddresses.RemoveAt(j);
                        // If the same address still appears elsewhere in the list, it stays in
                        // nestedAdditions.
                        int doubleCheck = remainAddresses.FindIndex((uint x) => { return x == tmpPtr; });
                        if (doubleCheck == -1)
                        {
                            // if we found an erroring address that's only in the temp list and not in the main list. Remove it from there so we don't risk a crash.
                            nestedAdditions.Remove(tmpPtr);
                        }
                    }
                }

                List<uint> actionKeyValues = actionDict.Keys.ToList<uint>();


                // Parent actions can't be child actions, so drop any child detections made for them
                for (int i = 0; i < actionKeyValues.Count; i++)
                {
                    uint nestedTest = actionKeyValues[i];

                    if (spec.ChildParentMap.ParentExists(nestedTest))
                    {
                        // We've confirmed these are children through the new method, but they might not be for some reason. Remove any current detections
                        spec.ChildParentMap.RemoveByParent(nestedTest);
                    }
                    

                    if (nestedActions.ContainsDest(nestedTest))
                    {
                        // Remove any prelim known false positives
                        nestedActions.RemoveFromDest(nestedTest);
                    }

                    if (nestedAdditions.Contains(nestedTest))
                    {
                        // Any additional children implemented in the child parent map will remove this as a child action to be safe
                        nestedAdditions.Remove(nestedTest);
                    }
                }

                // Stored per unit for later processing.
                spec.PendingNestedActions[unitCtr] = remainAddresses;
                // Tuple i here matches group index actionGroupPtrs.Length + i.
                spec.PendingNestedGroups[unitCtr] = FormatNestedGroups(nestedGroup);
                spec.PendingParentActionMap[unitCtr] = actionDict;

                // Every remaining target and addition must have a childToParentMap entry, or the
                // indexer throws KeyNotFoundException.
                UpdateChildParentMap(spec, nestedActions, childToParentMap);
                UpdateChildParentMap(spec, nestedAdditions, childToParentMap);
            }

            // Built once, after all units, from references collected across every unit.
            spec.ActionNodeMap = new ObjectMap<List<ActionReference>>(spec, nodeMap);

            spec.ReferenceHost = refHost; // Send reference host upward so we can parse through it when referencing data
        }

        /// <summary>
        /// For each target address, records every slot that points to it together with its parent.
        /// </summary>
        private static void UpdateChildParentMap(GameSpec srcSpec, RomPointerMap actionToBaseMap, Dictionary<uint, uint> childToParentMap)
        {
            ChildParentMap childParent = srcSpec.ChildParentMap;

            List<uint> baseKeys = actionToBaseMap.ReverseMap.Keys.ToList<uint>();

            for (int i = 0; i < baseKeys.Count; i++)
            {
                uint baseAddr = baseKeys[i];
                List<uint> matchedAddr = actionToBaseMap.ReverseMap[baseAddr];

                for (int j = 0; j < matchedAddr.Count; j++)
                {
                    childParent.Add(matchedAddr[j], baseAddr, childToParentMap[baseAddr]);
                }
            }
        }

        // Overload to grab directly from the Dictionary
        private static void UpdateChildParentMap(GameSpec srcSpec, HashSet<uint> nestedChildren, Dictionary<uint, uint> childToParentMap)
        {
            
            ChildParentMap childParent = srcSpec.ChildParentMap;

            List<uint> tempNestedChildren = nestedChildren.ToList();

            for (int i = 0; i < tempNestedChildren.Count; i++)
            {
                
                childParent.Add(tempNestedChildren[i], childToParentMap[tempNestedChildren[i]]);
            }
        }

        /// <summary>
        /// Returns (header address, child count) pairs in ascending header order.
        /// </summary>
        private static List<Tuple<uint, int>> FormatNestedGroups(Dictionary<uint, List<uint>> sourceMap)
        {
            List<Tuple<uint, int>> lst = new List<Tuple<uint, int>>();

            List<uint> titleAddr = sourceMap.Keys.ToList<uint>();
            titleAddr.Sort();

            for (int i = 0; i < titleAddr.Count; i++)
            {
                lst.Add(new Tuple<uint,int>(titleAddr[i], sourceMap[titleAddr[i]].Count));
            }

            return lst;
        }

        #region BugFixes

        /// <summary>
        /// Keys are computed end addresses. Values replace them as the stop address for the gap
        /// scan.
        /// </summary>
        private static Dictionary<uint, uint> newLimitOffsets = new Dictionary<uint, uint>()
        {
            {0x0687E1F8, 0x0687E9A8},
            {0x068AAC50, 0x068AAD3C},
            {0x068B17F0, 0x068B1888},
            {0x068BEA18, 0x068BEC10},
            {0x068C44B4, 0x068C451C},
            {0x06887E8C, 0x06887F2C},
            {0x068A3B54, 0x068A3C7C},
            {0x068F5D78, 0x068F5D80},
            {0x0694D958, 0x0694D9E8},
            {0x0697CA28, 0x0697CA30},
            {0x0698F284, 0x0698F414},
            {0x06926E30, 0x0683B76C},      // Duplicate issue
        };

        #endregion

    }
}
