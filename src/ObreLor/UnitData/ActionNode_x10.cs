using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData {
	/// <summary>
	/// Carries no members beyond its raw type tag, x10.
	/// </summary>
	public class ActionNode_x10 : ActionNodeJJ {

		public override RawNodeType RawType {
			get { return RawNodeType.x10; }
		}

		public ActionNode_x10(GameSpec data, uint address, NodeType type)
			: base(data, address, type) {
		}
	}
}
