using System;
using System.Collections.Generic;
using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData {
	/// <summary>
	/// A motion of 8, 16 or 24 bytes. The sprite is given by index. The attack and all-collision
	/// indexes live in tweakMotion and gfx2, coded by the game's NodeHelper, so only motions longer
	/// than 8 bytes carry them.
	/// </summary>
	public class MotionSF : ActionNodeSF, IMotion, IUsesAllCollision {

		private Dictionary<int, string> motionIndexes = new Dictionary<int, string>();

		public bool SpriteByIndex {
			get { return true; }
		}

		public bool SpriteByAddress {
			get { return false; }
		}

		public Dictionary<int, string> MotionIndexes {
			get { return motionIndexes; }
		}

		public override RawNodeType RawType {
			get { return RawNodeType.Motion; }
		}

		public MotionSF(GameSpec data, uint address, NodeType type) : base(data, address, type) { }

		#region data

		public int SpriteIndex {
			get { return (int)GetValue("spriteIndex"); }
			set { SetValue("spriteIndex", (uint)value); }
		}

		/// <summary>
		/// Lookup by address is unsupported; both accessors always throw InvalidOperationException.
		/// </summary>
		public uint SpriteAddress {
			get { throw new InvalidOperationException("Method is not supported"); }
			set { throw new InvalidOperationException("Method is not supported"); }
		}

		public uint AttackIndex {
			get { return gameSpec.UnitSpecSF.NodeHelper.GetAttackIndex(GetValue("tweakMotion")); }
			set { SetValue("tweakMotion", gameSpec.UnitSpecSF.NodeHelper.SetAttackIndex(GetValue("tweakMotion"), value)); }
		}

		public uint AllCollisionIndex {
			get { return gameSpec.UnitSpecSF.NodeHelper.GetAllCollisionIndex(GetValue("gfx2")); }
			set { SetValue("gfx2", gameSpec.UnitSpecSF.NodeHelper.SetAllCollisionIndex(GetValue("gfx2"), value)); }
		}

		public bool FlipX {
			get { return (GetValue("flags") & 0x01) == 0x01; }
		}

		public bool FlipY {
			get { return (GetValue("flags") & 0x02) == 0x02; }
		}

		#endregion
	}
}
