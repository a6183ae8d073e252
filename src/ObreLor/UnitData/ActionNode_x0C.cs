/*
 * Action node that only reports raw type x0C; the caller supplies its node type.
 */
using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData {
	public class ActionNode_x0C : ActionNodeJJ {

		public override RawNodeType RawType {
			get { return RawNodeType.x0C; }
		}

		public ActionNode_x0C(GameSpec data, uint address, NodeType type) : base(data, address, type) { }



	}
}
