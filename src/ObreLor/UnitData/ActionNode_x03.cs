using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData {
	/// <summary>
	/// RawNodeType has no x03, so this node keeps the default raw type, None.
	/// </summary>
	public class ActionNode_x03 : ActionNodeJJ {

		public ActionNode_x03(GameSpec data, uint address, NodeType type)
			: base(data, address, type) {
		}
	}
}
