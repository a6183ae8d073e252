/*
 * Snapshots a space group's free space and largest available block under a given name; later
 * changes to the group are not reflected.
 */
using ObreLor.Records;

namespace LorleRel.Records
{
    public class SpaceGroupSummary
    {
        public string GroupName;
        public int FreeSpace;
        public int LargestBlockAvailable;
        public SpaceGroupSummary(string srcName, RecordSpaceGroup group)
        {
            GroupName = srcName;
            FreeSpace = group.FreeSpace;
            LargestBlockAvailable = group.LargestBlockAvail;
        }
    }
}
