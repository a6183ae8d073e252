using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace ObreLor.User
{
	/// <summary>
	/// Keeps user-defined sprite groups, each a tag, a lookup address and a list of offsets,
	/// persisted to a data file.
	/// </summary>
	public class GuideUserSpriteGroup : UserMap
	{
		public List<UserSpriteGroup> UserSpriteGroups;

		public override int GuideIndex { get { return 15; } }
		public override string GuideKey { get { return "GuideUserSpriteGroup"; } }

		public override string PathName { get { return "data"; } }

		public override string Filename { get { return "userSpriteGroup.dat"; } }
		
		public GuideUserSpriteGroup(GameData.GameSpec spec)
			:base(spec)
		{
		}
		
		public override void Clear()
		{
			UserSpriteGroups.Clear();
		}
		
		public override void LoadBaseData()
		{
			UserSpriteGroups = new List<UserSpriteGroup>();
		}
		
		/// <summary>
		/// File layout is a group count, then per group a tag string, the lookup address, an offset
		/// count and that many offsets. The list is rebuilt, so earlier groups are dropped.
		/// </summary>
		public override void LoadData(BinaryReader r)
		{
			this.UserSpriteGroups = new List<UserSpriteGroup>();
			uint numberGroups = r.ReadUInt32();
			for (int i = 0; i < numberGroups; ++i)
			{
				string tag = r.ReadString();
				uint realLookupAddress = r.ReadUInt32();
				uint numberAddresses = r.ReadUInt32();
				uint[] offsets = new uint[numberAddresses];
				for (int j = 0; j < numberAddresses; ++j)
				{
					offsets[j] = r.ReadUInt32();
				}
				UserSpriteGroups.Add(
					new UserSpriteGroup(gameSpec, offsets, realLookupAddress, tag)
				);
			}
		}
		
		/// <summary>
		/// Writes a zero count when the list is null, so a later load reads an empty set.
		/// </summary>
		public override void SaveData(BinaryWriter w)
		{
			uint groupCount = 0;
			if (this.UserSpriteGroups != null)
			{
				groupCount = (uint)this.UserSpriteGroups.Count;
			}
			w.Write(groupCount);
			for (int i = 0; i < groupCount; ++i)
			{
				w.Write(UserSpriteGroups[i].Tag);
				w.Write(UserSpriteGroups[i].RealLookupAddress);
				w.Write((uint)UserSpriteGroups[i].Count);
				uint[] offsets = UserSpriteGroups[i].Offsets;
				// Loops to Count, so Offsets must hold at least that many entries or the indexer
				// throws.
				for (int j = 0; j < UserSpriteGroups[i].Count; ++j)
				{
					w.Write(offsets[j]);
				}
			}
		}
		
		public string[] GetGroupNames()
		{
			List<string> output = new List<string>();
			UserSpriteGroups.ForEach( (x) => {
				output.Add(x.Tag);
			} );
			return output.ToArray();
		}
		
		public UserSpriteGroup AddGroup(uint[] addresses, uint lookupBlock, string tag = "")
		{
			UserSpriteGroup group = new UserSpriteGroup(gameSpec, addresses, lookupBlock, tag);
			UserSpriteGroups.Add(group);
			return group;
		}
		
		/// <summary>
		/// Matching is by exact, case-sensitive tag. Tags are not required to be unique.
		/// </summary>
		public bool RegionExistsByTag(string tag)
		{
			return	(UserSpriteGroups.ToList().Find( (x) => {
				return (x.Tag == tag);
			} ) != null);
		}
		
		public void RemoveGroup(int index)
		{
			// Only the upper bound is checked here. A negative index reaches RemoveAt, which
			// throws ArgumentOutOfRangeException instead.
			if (index >= UserSpriteGroups.Count)
			{
				throw new ArgumentException(
					"Cannot remove sprite group at the provided index " + String.Format("{0}", index));
			}
			UserSpriteGroups.RemoveAt(index);
		}
	}
}
