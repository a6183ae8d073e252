/*
 * Action node that only reports raw type x05; the caller supplies its node type.
 */
using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData {
	public class ActionNode_x05 : ActionNodeJJ {

		public override RawNodeType RawType {
			get { return RawNodeType.x05; }
		}

		public ActionNode_x05(GameSpec data, uint address, NodeType type)
			: base(data, address, type) {
		}
	}
}
