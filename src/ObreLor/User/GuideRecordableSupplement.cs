using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using ObreLor.Records;

namespace ObreLor.User
{
	/// <summary>
	/// Persists the values of every supplement that has at least one entry.
	/// </summary>
	public class GuideRecordableSupplement : UserMap
	{
		public override int GuideIndex { get { return 11; } }
		public override string GuideKey { get { return "GuideRecordableSupplement"; } }
		
		public override string PathName { get { return "data"; } }
		
		public override string Filename { get { return "recordSupplement.dat"; } }
		
		public GuideRecordableSupplement(GameData.GameSpec spec)
			:base(spec)
		{
		}
		
		public override void Clear()
		{
			string[] x = SupplementHandler.GetSupplementKeys();
			for (int i = 0; i < x.Length; ++i)
			{
				gameSpec.MasterList.GetSupplement(x[i]).Clear();
			}
		}
		
		public override void LoadBaseData()
		{
			Clear();
		}
		
		/// <summary>
		/// Layout is a count of used supplements, then per supplement its key, a value count, and
		/// pairs of record key and string.
		/// </summary>
		public override void SaveData(BinaryWriter w)
		{
			string[] keys = SupplementHandler.GetSupplementKeys();
			List<string> usedKeys = new List<string>();;
			Array.ForEach(keys, (x) => {
				if (gameSpec.MasterList.GetSupplement(x).ValueCount > 0)
				{
					usedKeys.Add(x);
				}
			} );
			w.Write((uint)usedKeys.Count);
			for (int i = 0; i < usedKeys.Count; ++i)
			{
				var supplement = gameSpec.MasterList.GetSupplement(usedKeys[i]);
				w.Write(usedKeys[i]);
				w.Write((uint)supplement.ValueCount);
				uint[] supplementKeys = supplement.GetKeys();
				for(int j = 0; j < supplement.ValueCount; ++j)
				{
					w.Write(supplementKeys[j]);
					w.Write(supplement.Get(supplementKeys[j]));
				}
			}
		}
		
		/// <summary>
		/// Values are merged into the existing supplements. No Clear happens here.
		/// </summary>
		public override void LoadData(BinaryReader r)
		{
			uint numKeys = r.ReadUInt32();
			for (int i = 0; i < numKeys; ++i)
			{
				string key = r.ReadString();
				uint numValues = r.ReadUInt32();
				var supplement = gameSpec.MasterList.GetSupplement(key);
				for (int j = 0; j < numValues; ++j)
				{
					uint recordKey = r.ReadUInt32();
					string value = r.ReadString();
					supplement.Set(recordKey, value);
				}
			}
		}
	}
	
	/// <summary>
	/// Persists a sprite group map, keyed by handle, with two optional address lists for each
	/// handle.
	/// </summary>
	public class GuideGroupReferences : UserMap
	{
		Sprites.SpriteGroupMap spriteGroupMap;
	
		public override int GuideIndex { get { return 12; } }
		public override string GuideKey { get { return "GuideGroupReferences"; } }
		
		public override string PathName { get { return "data"; } }
		
		public override string Filename { get { return "spritegroup.dat"; } }
		
		public Sprites.SpriteGroupMap SpriteGroupMap { get { return spriteGroupMap; } }
		
		public GuideGroupReferences(GameData.GameSpec spec)
			:base(spec)
		{
		}
		
		public override void Clear()
		{
		}

		public override void LoadBaseData()
		{
			// The base map is built only after the whole load completes, and the handler
			// unsubscribes itself so it runs once.
			gameSpec.LoadComplete += LoadBaseMap;
		}
		
		public override void LoadData(BinaryReader r)
		{
			gameSpec.InitGroupMap();
			gameSpec.LoadComplete += LoadSpriteGroupRefs;
			
			uint numberOfFrames = r.ReadUInt32();
			// With zero entries, spriteGroupMap is left unset, though the reference loaders are
			// still queued.
			if (numberOfFrames == 0)
			{
				return;
			}
			
			Dictionary<uint, List<uint>[]> animationHandle = new Dictionary<uint, List<uint>[]>();
			for (int i = 0; i < numberOfFrames; ++i)
			{
				uint handle = r.ReadUInt32();
				// Each handle has exactly two slots. A slot whose stored length is 0 stays null,
				// matching the writer's 0 for a null list.
				animationHandle[handle] = new List<uint>[2];
				for (int j = 0; j < 2; ++j)
				{
					ushort length = r.ReadUInt16();
					if (length > 0)
					{
						animationHandle[handle][j] = new List<uint>();
						for (int k = 0; k < length; ++k)
						{
							animationHandle[handle][j].Add(r.ReadUInt32());
						}
					}
				}
			}
			spriteGroupMap = new Sprites.SpriteGroupMap(gameSpec, animationHandle);
		}
		
		public override void	SaveData(BinaryWriter w)
		{
			// A null map writes nothing at all, not even a count. Loading such a file would then
			// fail reading the first UInt32.
			if (spriteGroupMap == null)
			{
				return;
			}
			
			var	locator = spriteGroupMap.GetPointerMap();
			if (spriteGroupMap == null || locator == null)
			{
				w.Write((uint)0);
				return;
			}
			
			var handles = locator.Keys.ToList<uint>();
				w.Write((uint)handles.Count);
			for (int i = 0; i < handles.Count; ++i)
			{
				w.Write(handles[i]);
				var lists = locator[handles[i]];
				for (int j = 0; j < 2; ++j)
				{
					var list = lists[j];
					if (list != null)
					{
						// The count is cast to ushort, so lists longer than 65535 would be
						// truncated in the count and misread on load.
						w.Write((ushort)list.Count);
						for (int k = 0; k < list.Count; ++k)
						{
							w.Write((uint)list[k]);
						}
					}
					else
					{
						w.Write((ushort)0);
					}
				}
			}
		}
		
		void	LoadBaseMap()
		{
			if (!gameSpec.UsesIndexedSprites)
			{
				this.spriteGroupMap = new Sprites.SpriteGroupMap(gameSpec, gameSpec.GetGroupMap());
			}
			gameSpec.LoadComplete -= LoadBaseMap;
		}
		
		/// <summary>
		/// Assumes the spec is GameJJBA. The cast throws InvalidCastException for any other game.
		/// </summary>
		void LoadSpriteGroupRefs()
		{
			((GameData.GameJJBA)gameSpec).LoadSpriteGroupRefs();
			((GameData.GameJJBA)gameSpec).LoadMotionSpriteRefs();
			gameSpec.LoadComplete -= LoadSpriteGroupRefs;
		}
	}
}
