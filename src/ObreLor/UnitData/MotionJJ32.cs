using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData {
	/// <summary>
	/// The 0x20 motion that carries a sprite. Its all-collision index is the allCollision field.
	/// </summary>
	public class MotionJJ32 : MotionJJ, IUsesAllCollision {

		public uint AllCollisionIndex {
			get { return GetValue("allCollision"); }
			set { SetValue("allCollision", value); }
		}

		public MotionJJ32(GameSpec data, uint address, NodeType type)
			: base(data, address, type) {
		}

		protected override DataNode GetCopy() {
			return new MotionJJ32(gameSpec, address, type);
		}
	}
}
