/*
 * Holds a tag and an ordered list of sprite display groups, and gives index-based add, replace,
 * remove, read and loop access to them.
 */
using System;
using System.Collections.Generic;

namespace ObreLor.GameData
{
    public class PalletDescription
    {
        public string Tag = "";
        List<SpriteDisplayRefGroup> refGroups = new List<SpriteDisplayRefGroup>();

        public List<SpriteDisplayRefGroup> RefGroups
        {
            get { return refGroups; }
        }

        public int Count
        {
            get { return refGroups.Count; }
        }

        public bool UsesColorOption
        {
            // True when at least one group reports UsesColorOption, and false for an empty list.
            get { return refGroups.FindIndex(x => x.UsesColorOption) == -1 ? false : true; }
        }


        public PalletDescription(string newTag)
        {
            this.Tag = newTag;
        }

        public void AddGroup(SpriteDisplayRefGroup src)
        {
            refGroups.Add(src);
        }

        /// <summary>
        /// Index-based members use the List indexer, so an index outside 0..Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void UpdateGroup(int index, SpriteDisplayRefGroup newGroup)
        {
            refGroups[index] = newGroup;
        }

        public void RemoveGroup(int index)
        {
            refGroups.RemoveAt(index);
        }

        public SpriteDisplayRefGroup GetGroup(int index)
        {
            return refGroups[index];
        }

        /// <summary>
        /// Calls the action with each group and its position, in list order. Count is re-read on
        /// every pass, so groups that the action appends are also visited.
        /// </summary>
        public void IterateGroups(Action<SpriteDisplayRefGroup, int> srcAction)
        {
            for (int i = 0; i < refGroups.Count; i++)
                srcAction(refGroups[i], i);
        }
       
    }
}
