/*
 * Checks that ActionMap in a GameJJBA spec agrees with the actions reached by TraverseActions, in
 * both directions. Each traversed action's address must be a key, and each key must equal the
 * address of the action stored under it. Every mismatch sets failed and passes a message to
 * TH.RFA. When none occurs, TH.RSA gets a success message, and the list from TH.RQ is returned.
 */
using System;
using System.Collections.Generic;
using ObreLor.GameData;
using ObreLor.GameRom;
using ObreLor.UnitData;

namespace ObreLor.Testing
{
    public class TestActionMap
    {
        public static List<Tuple<bool, string>> ValidateActionMap(GameSpec gameSpec)
        {
            bool failed = false;

            if (!(gameSpec is GameJJBA))
            {
                return TH.RF("Game is not JJBA. Could not complete test");
            }

            GameJJBA specJJBA = ((GameJJBA)gameSpec);

            specJJBA.TraverseActions((unit, unitNum, group, groupNum, action, actionNum) =>
                {
                    if (!specJJBA.ActionMap.Map.ContainsKey(action.Address))
                    {
                        failed = true;
                        TH.RFA(string.Format("action address not found in map: address: {0:X8}", action.Address));
                    }
                });

            specJJBA.ActionMap.EnumerateObjects((addr, action) =>
                {
                    if (addr != action.Address)
                    {
                        failed = true;
                        TH.RFA(string.Format("Address in map does not match action address: key: {0:X8}, address: {1:X8}", addr, action.Address));
                    }
                });


            if (!failed)
            {
                TH.RSA("No errors found");
            }

            return TH.RQ();
        }
    }
}
