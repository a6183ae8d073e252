/*
 * Action node reporting raw type x01, whose JumpAddress reads and writes the "jumpAddress" value
 * through the inherited GetValue and SetValue.
 */
using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData {
	public class ActionNode_x01 : ActionNodeJJ, IContainsJumpJJ {

		public uint JumpAddress {
			get { return GetValue("jumpAddress"); }
			set { SetValue("jumpAddress", value); }
		}

		public override RawNodeType RawType {
			get { return RawNodeType.x01; }
		}

		public ActionNode_x01(GameSpec data, uint address, NodeType type) : base(data, address, type) { }

	}
}
