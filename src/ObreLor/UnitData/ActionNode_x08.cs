using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData {
	public class ActionNode_x08 : ActionNodeJJ {

		public override RawNodeType RawType {
			get { return RawNodeType.x08; }
		}

		/// <summary>
		/// The node type is fixed to Action_x08, so callers pass only spec and address.
		/// </summary>
		public ActionNode_x08(GameSpec data, uint address) : base(data, address, NodeType.Action_x08) { }

		protected override DataNode GetCopy() {
			return new ActionNode_x08(gameSpec, address);
		}
	}
}
