/*
 * Holds a list of user-defined sprite groups and reads and writes it as a binary block.
 * LoadBaseData or LoadData must create the list before the query and edit methods run, because
 * they use it directly. Each group is stored as its tag string, a uint lookup address, a uint
 * address count and that many uint addresses.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ObreLor.GameData;
using ObreLor.User;

namespace LorleRel.User
{
    public class GuideUserSpriteGroup : UserMap
    {
        /// <summary>
        /// Both LoadBaseData and LoadData replace this list, so any reference held elsewhere stops
        /// tracking it after a reload.
        /// </summary>
        public List<UserSpriteGroup> UserSpriteGroups;

        public override int GuideIndex
        {
            get { return 15; }
        }
        public override string GuideKey
        {
            get { return "GuideUserSpriteGroup"; }
        }

        public GuideUserSpriteGroup(GameSpec spec) : base(spec) { }
        
        public override void Clear()
        {
            UserSpriteGroups.Clear();
        }
        public override void LoadBaseData()
        {
            UserSpriteGroups = new List<UserSpriteGroup>();
        }

        public override void LoadData(BinaryReader r)
        {
            UserSpriteGroups = new List<UserSpriteGroup>();
            var count = r.ReadUInt32();
            for (int i = 0; i < count; ++i)
            {
                // ReadString expects the length-prefixed form that BinaryWriter.Write(string)
                // produces in SaveData.
                var tag = r.ReadString();
                var lookup = r.ReadUInt32();
                var size = r.ReadUInt32();
                // A size of 0 gives an empty array, not null.
                uint[] addresses = new uint[size];
                for (int j = 0; j < size; ++j)
                {
                    addresses[j] = r.ReadUInt32();
                }
                UserSpriteGroups.Add(new UserSpriteGroup(gameSpec, addresses, lookup, tag));
            }
        }

        public override void SaveData(BinaryWriter w)
        {
            uint count = 0;
            if (UserSpriteGroups != null)
                count = (uint)UserSpriteGroups.Count;
            w.Write(count);
            for (int i = 0; i < count; ++i)
            {
                w.Write(UserSpriteGroups[i].Tag);
                w.Write(UserSpriteGroups[i].RealLookupAddress);
                // This count also bounds the loop below, so Offsets must hold at least Count
                // entries.
                w.Write((uint)UserSpriteGroups[i].Count);
                var addresses = UserSpriteGroups[i].Offsets;
                for (int j = 0; j < UserSpriteGroups[i].Count; ++j)
                {
                    w.Write(addresses[j]);
                }
            }
        }

        public string[] GetGroupNames()
        {
            List<string> output = new List<string>();
            UserSpriteGroups.ForEach(x => output.Add(x.Tag));
            return output.ToArray();
        }
        public UserSpriteGroup AddGroup(uint[] addresses, uint lookupBlock, string tag = "")
        {
            // The new tag is not checked against existing ones, so empty or repeated tags can be
            // added.
            var group = new UserSpriteGroup(gameSpec, addresses, lookupBlock, tag);
            UserSpriteGroups.Add(group);
            return group;
        }
        public bool RegionExistsByTag(string tag)
        {
            // The match is exact and case-sensitive, and ToList searches a copy of the list.
            return UserSpriteGroups.ToList().Find(x => x.Tag == tag) != null;
        }
        public void RemoveGroup(int index)
        {
            // Only the upper bound is checked here, and a negative index reaches RemoveAt, which
            // throws ArgumentOutOfRangeException.
            if (index >= UserSpriteGroups.Count)
                throw new System.ArgumentException("Cannot remove sprite group at the provided index " + string.Format("{0}", index));
            UserSpriteGroups.RemoveAt(index);
        }
    }
}
