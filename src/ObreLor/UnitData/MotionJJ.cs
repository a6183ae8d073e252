/*
 * Abstract motion node that finds its sprite by address only and keeps the game spec's
 * SpriteGroupMap in step with its spriteAddr value. SetValue updates the map at once when
 * buffering is off. When buffering is on, ApplyBuffer updates the map from the buffered value
 * before the base applies the buffer. SpriteIndex throws, and both flips are always false.
 */
using System;
using System.Collections.Generic;
using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData {
	public abstract class MotionJJ : ActionNodeJJ, IMotion, IUsesSpriteJJ {

		private Dictionary<int, string> motionIndexes = new Dictionary<int, string>();

		public bool SpriteByIndex {
			get { return false; }
		}

		public bool SpriteByAddress {
			get { return true; }
		}

		public Dictionary<int, string> MotionIndexes {
			get {
				return motionIndexes;
			}
		}

		public override RawNodeType RawType {
			get { return RawNodeType.Motion; }
		}

		public MotionJJ(GameSpec data, uint offset, NodeType nodeType) : base(data, offset, nodeType) { }

		#region data

		public uint SpriteAddress {
			get { return GetValue("spriteAddr"); }
			set { SetValue("spriteAddr", value); }
		}

		public virtual int SpriteIndex {
			get { throw new InvalidOperationException("Method is not supported"); }
			set { throw new InvalidOperationException("Method is not supported"); }
		}

		public override void SetValue(string key, uint newValue) {
			if (!buffered && key == "spriteAddr") {
				UpdateSpriteGroupMap(newValue);
			}
			base.SetValue(key, newValue);
		}

		public override void ApplyBuffer() {
			UpdateSpriteGroupMap(GetSuppleValue("spriteAddr").Value);
			base.ApplyBuffer();
		}

		private void UpdateSpriteGroupMap(uint newValue) {
			int offset = (int)NodeSpec.GetValueOffset(this.type, "spriteAddr");
			// The old address comes from the game data at the field's offset; both callers run
			// this before the base method.
			uint oldValue = gameSpec.Data.Get32((uint)(address + offset), 0);
			if (newValue != oldValue) {
				gameSpec.SpriteGroupMap.Remove(address, offset);
				// Any change first removes this node's entry for the field. An entry is re-added
				// only when the new address is neither 0 nor 0xFFFFFFFF, so setting either of
				// those clears the mapping.
				if (newValue != 0 && newValue != 0xFFFFFFFF) {
					gameSpec.SpriteGroupMap.Add(address, newValue, offset);
				}
			}
		}

		public bool FlipX {
			get { return false; }
		}

		public bool FlipY {
			get { return false; }
		}

		#endregion
	}
}
