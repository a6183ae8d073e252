/*
 * Action node reporting raw type x0B, whose JumpAddress reads and writes the "jumpAddress" value
 * through the inherited GetValue and SetValue; the caller supplies the node type.
 */
using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData {
	public class ActionNode_x0B : ActionNodeJJ, IContainsJumpJJ {

        public uint JumpAddress {
            get { return GetValue("jumpAddress"); }
            set { SetValue("jumpAddress", value); }
        }

        public override RawNodeType RawType {
			get { return RawNodeType.x0B; }
		}

		public ActionNode_x0B(GameSpec data, uint address, NodeType type) : base(data, address, type) { }

	}
}
