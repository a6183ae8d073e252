/*
 * Concrete JJ motion node; GetCopy builds a new MotionJJ12 with the same spec, address and node
 * type.
 */
using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData {
	public class MotionJJ12 : MotionJJ, IUsesSpriteJJ {

		public MotionJJ12(GameSpec data, uint address, NodeType type)
			: base(data, address, type) {
		}

		protected override DataNode GetCopy() {
			return new MotionJJ12(gameSpec, address, type);
		}
	}
}
