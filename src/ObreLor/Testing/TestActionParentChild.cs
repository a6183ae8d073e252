/*
 * Returns the list from TH.RQ without inspecting gameSpec.
 */
using System;
using System.Collections.Generic;
using ObreLor.GameData;

namespace ObreLor.Testing
{
    public class TestActionParentChild
    {
        public static List<Tuple<bool, string>> ValidateParentChild(GameSpec gameSpec)
        {
            return TH.RQ();
        }
    }
}
