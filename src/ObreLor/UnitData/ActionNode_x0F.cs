/*
 * Action node that only reports raw type x0F; the caller supplies its node type.
 */
using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData {
	public class ActionNode_x0F : ActionNodeJJ {

		public override RawNodeType RawType {
			get { return RawNodeType.x0F; }
		}

		public ActionNode_x0F(GameSpec data, uint address, NodeType type)
			: base(data, address, type) {
		}
	}
}
