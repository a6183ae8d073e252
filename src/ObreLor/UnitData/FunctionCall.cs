using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData {
	/// <summary>
	/// A function call of 8, 16 or 24 bytes; the function is named by the byte after nodeCode.
	/// </summary>
	public class FunctionCall : ActionNodeSF {

		public uint FunctionCode {
			get { return GetValue("functionCode"); }
			set { SetValue("functionCode", value); }
		}

		public override RawNodeType RawType {
			get { return RawNodeType.FunctionCall; }
		}

		public FunctionCall(GameSpec data, uint address, NodeType type) : base(data, address, type) { }
	}
}
