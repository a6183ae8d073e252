/*
 * Collects two separate lists of address ranges, one for program ranges and one for user ranges.
 * Each add appends a two-element array of start then end, with no ordering, overlap, duplicate or
 * start-before-end check. The properties return the live lists, so callers can change them
 * directly.
 */
using System.Collections.Generic;

namespace ObreLor.GameData
{
    public class ParamRecord
    {
        private List<uint[]> unusedProgram;
        private List<uint[]> unusedUser;
        
        public List<uint[]> UnusedProgram { get { return unusedProgram; } }
        public List<uint[]> UnusedUser { get { return unusedUser; } }

        public ParamRecord()
        {
            unusedProgram = new List<uint[]>();
            unusedUser = new List<uint[]>();
        }

        public void AddUnusedUser(uint start, uint end)
        {
            AddRange(unusedUser, start, end);
        }
        public void AddUnusedProgram(uint start, uint end)
        {
            AddRange(unusedProgram, start, end);
        }

        private void AddRange(List<uint[]> target, uint start, uint end)
        {
            target.Add(new uint[] { start, end });
        }
    }
}
