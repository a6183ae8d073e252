/*
 * Action node that only reports raw type x0E; the caller supplies its node type.
 */
using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData {
	public class ActionNode_x0E : ActionNodeJJ {

		public override RawNodeType RawType {
			get { return RawNodeType.x0E; }
		}

		public ActionNode_x0E(GameSpec data, uint address, NodeType type)
			: base(data, address, type) {
		}
	}
}
