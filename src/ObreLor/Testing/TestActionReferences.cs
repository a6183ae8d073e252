/*
 * Checks that each node reached by TraverseAllNodes has its address as a key in ActionNodeMap,
 * passing every missing address to TH.RFA.
 */
using System;
using System.Collections.Generic;
using ObreLor.GameData;
using ObreLor.GameRom;
using ObreLor.UnitData;

namespace ObreLor.Testing
{
    public class TestActionReferences
    {

        public static List<Tuple<bool, string>> ValidateActionRefs(GameSpec gameSpec)
        {
            bool failed = false;

            if (!(gameSpec is GameJJBA))
            {
                return TH.RF("Game is not JJBA. Could not complete test");
            }

            GameJJBA specJJBA = ((GameJJBA)gameSpec);

            int amount = 0;

            specJJBA.TraverseAllNodes((unit, unitNum, group, groupNum, action, actionNum, node, nodeNum) =>
                {
                    // After 10 missing addresses the callback returns at once, so at most 10
                    // messages are produced even though the traversal goes on.
                    if (amount >= 10)
                    {
                        return;
                    }
                    if (!specJJBA.ActionNodeMap.Map.ContainsKey(node.Address))
                    {
                        failed = true;
                        TH.RFA(string.Format("node address not found in map: address: {0:X8}", node.Address));
                        amount++;
                    }
                });

            // The success message is sent only when no node address was missing.
            if (!failed)
            {
                TH.RSA("No errors found");
            }

            return TH.RQ();
        }
    }
}
