/*
 * Cross-checks the sprite group map against the spriteAddr fields of nodes, in two directions.
 * ValidateGroupsFromNodes walks every unit, action group and action, and for each IUsesSpriteJJ
 * node computes the address of its spriteAddr field. A sprite address of 0 or uint.MaxValue must
 * have no map entry, and any other must have one. ValidateGroupsFromReferences gathers the
 * spriteAddr field address of every motion node, then stops at the first source key in the map
 * that is not among them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.GameData;
using ObreLor.UnitData;
using ObreLor.GameRom;

namespace ObreLor.Testing
{
    public class TestSpriteReference
    {
        public static List<Tuple<bool, string>> ValidateGroupsFromNodes(GameSpec gameSpec)
        {
            if (!(gameSpec is GameJJBA))
            {
                return TH.RF("Game is not JJBA. Could not complete test");
            }

            bool failed = false;

            for (int unitNum = 0; unitNum < gameSpec.UnitSpec.TotalUnitCount; unitNum++)
            {
                foreach (ActionGroup group in gameSpec.UnitSet[unitNum].ActionGroups.Values)
                {
                    for (int actionNum = 0; actionNum < group.Count; actionNum++)
                    {
                        UnitActionJJ action = (UnitActionJJ)group.GetAction(actionNum);
                        // Null actions in a group are skipped.
                        if (action != null)
                        {
                            foreach (DataNode node in action.DataNodes)
                            {
                                if (node is IUsesSpriteJJ)
                                {
                                    // The map is keyed by field address, not node address. For
                                    // example, a node at 0x1000 with spriteAddr at offset 8 gives
                                    // realAddress 0x1008.
                                    int destOffset = (int)NodeSpec.GetValueOffset(node.GetNodeType(), "spriteAddr");
                                    uint realAddress = node.Address + (uint)destOffset;

                                    uint pointedAddr = ((IUsesSpriteJJ)node).SpriteAddress;
                                    // Both 0 and uint.MaxValue count as no sprite, so a map entry
                                    // for such a field is reported as a failure.
                                    if (pointedAddr == uint.MaxValue || pointedAddr == 0)
                                    {
                                        if (((GameJJBA)gameSpec).SpriteGroupMap.ContainsSource(realAddress))
                                        {
                                            failed = true;
                                            TH.RFA(string.Format("Address {0:X} exists but the address is invalid", realAddress));
                                            continue;
                                        }
                                        continue;
                                    }

                                    if (!((GameJJBA)gameSpec).SpriteGroupMap.ContainsSource(realAddress))
                                    {
                                        failed = true;
                                        TH.RFA(string.Format("Address {0:X} does not exist", realAddress));
                                        continue;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (!failed)
            {
                TH.RSA("No errors found");
            }

            return TH.RQ();
        }

        public static List<Tuple<bool, string>> ValidateGroupsFromReferences(GameSpec gameSpec)
        {
            if (!(gameSpec is GameJJBA))
            {
                return TH.RF("Game is not JJBA. Could not complete test");
            }

            // Copies the source keys into a list so they can be indexed in the loop below.
            List<uint> offsets = gameSpec.SpriteGroupMap.KnownMap.MapFromSource.Keys.ToList();
            HashSet<uint> allOffsets = new HashSet<uint>();

            ((GameJJBA)gameSpec).TraverseMotionNodes(
                (unit, uNum, group, gNum, action, aNum, node, nNum, motionSAddr) =>
                    {
                        allOffsets.Add(node.Address + NodeSpec.GetValueOffset(node.GetNodeType(), "spriteAddr"));
                    });
            
            for (int i = 0; i < offsets.Count; i++)
            {
                if (!allOffsets.Contains(offsets[i]))
                {
                    // Returns on the first missing key, so any later missing keys go unreported.
                    return TH.RF(string.Format("Sprite address offset is missing in SpriteGroupMap: {0:X8}", offsets[i]));
                }
            }

            return TH.RS("No issues found!");
        }
    }
}
