/*
 * Base classes for action nodes. ActionNode reports no raw type unless a subclass overrides
 * RawType. ActionNodeSF also stores a byte length, looked up from its node type when it is
 * constructed.
 */
using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData {
	public abstract class ActionNode : DataNode {

		public virtual RawNodeType RawType { 
			get {return RawNodeType.None; } 
		}

		public ActionNode(GameSpec data, uint address, NodeType type)
			: base(data, address, type) {
		}
	}

	public abstract class ActionNodeSF : ActionNode {

		protected int dataLengthInBytes;

		public int LengthOfDataInBytes {
			get { return dataLengthInBytes; }
		}

		public ActionNodeSF(GameSpec data, uint address, NodeType type)
			: base(data, address, type) {

			dataLengthInBytes = NodeUtil.GetByteCountFromNode(type);

		}		
	}
}
