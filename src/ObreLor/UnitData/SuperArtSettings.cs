/*
 * Node of type SASettings that exposes its "flags" value as a SuperArtFlag, casting to and from
 * uint.
 */
using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData {
	public class SuperArtSettings : DataNode {

		public SuperArtSettings(GameSpec spec, uint address) : base(spec, address, NodeType.SASettings) { }

		public SuperArtFlag Flag  {
			get { return (SuperArtFlag)GetValue("flags"); }
			set { SetValue("flags", (uint)value); }
		}
	}
}
