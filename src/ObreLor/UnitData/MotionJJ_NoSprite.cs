using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData {
	/// <summary>
	/// The 0x20 motion without a sprite, 4 bytes shorter than MotionJJ32.
	/// </summary>
	public class MotionJJ_NoSprite : ActionNodeJJ {

		public override RawNodeType RawType {
			get { return RawNodeType.Motion_NoSprite; }
		}

		public MotionJJ_NoSprite(GameSpec data, uint address, NodeType type)
			: base(data, address, type) {
		}
	}
}
