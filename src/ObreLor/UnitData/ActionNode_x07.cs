/*
 * Action node reporting raw type x07 that always uses node type Action_x07. GetCopy builds a new
 * node with the same spec and address.
 */
using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData {
	public class ActionNode_x07 : ActionNodeJJ {

		public override RawNodeType RawType {
			get { return RawNodeType.x07; }
		}

		public ActionNode_x07(GameSpec data, uint address) : base(data, address, NodeType.Action_x07) { }

		protected override DataNode GetCopy() {
			return new ActionNode_x07(gameSpec, address);
		}
	}


}
