using ObreLor.UnitData;

namespace ObreLor.User {
	public class BaseActionLengths3S : BaseActionLengths {
		public BaseActionLengths3S() {
			// The 3S table is not part of the source; empty like BaseActionLengthsJJBA, so every
			// action length is found from the ROM.
			ActionLengths = new ActionLengthRef[0];
		}
	}
}
