/*
 * Abstract base for the JJ action nodes; it adds nothing to ActionNode.
 */
using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData {
	public abstract class ActionNodeJJ : ActionNode {

		public ActionNodeJJ(GameSpec data, uint address, NodeType type)
			: base(data, address, type) {
		}
	}
}
