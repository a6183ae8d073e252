/*
 * Action node that only reports raw type x12; the caller supplies its node type.
 */
using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData {
	public class ActionNode_x12 : ActionNodeJJ {

		public override RawNodeType RawType {
			get { return RawNodeType.x12; }
		}

		public ActionNode_x12(GameSpec data, uint address, NodeType type)
			: base(data, address, type) {
		}
	}
}
