/*
 * Collects a list of (group, sprite) pairs for each unit number. Add creates a unit's list the
 * first time that unit is seen and then appends to it, keeping duplicates and insertion order.
 */
using System;
using System.Collections.Generic;

namespace ObreLor.GameData
{
    public class SpriteListJJ
    {
        private Dictionary<int, List<Tuple<int, int>>> masterList = new Dictionary<int,List<Tuple<int,int>>>();

        public SpriteListJJ() { }

        public void Add(int unitNum, int groupNum, int spriteNum)
        {
            if (!masterList.ContainsKey(unitNum))
                masterList[unitNum] = new List<Tuple<int, int>>();

            masterList[unitNum].Add(new Tuple<int, int>(groupNum, spriteNum));
        }
    }
}
