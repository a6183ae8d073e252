/*
 * Action node that only reports raw type x0D; the caller supplies its node type.
 */
using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData {
	public class ActionNode_x0D : ActionNodeJJ {
		public override RawNodeType RawType {
			get { return RawNodeType.x0D; }
		}

		public ActionNode_x0D(GameSpec data, uint address, NodeType type) : base(data, address, type) { }

	}
}
