/*
 * Action node reporting raw type x06 that always uses node type Action_x06. GetCopy builds a new
 * node with the same spec and address.
 */
using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData {
	public class ActionNode_x06 : ActionNodeJJ {
		public override RawNodeType RawType {
			get {
				return RawNodeType.x06;
			}
		}

		public ActionNode_x06(GameSpec data, uint address) : base(data, address, NodeType.Action_x06) { }

		protected override DataNode GetCopy() {
			return new ActionNode_x06(gameSpec, address);
		}
	}
}
