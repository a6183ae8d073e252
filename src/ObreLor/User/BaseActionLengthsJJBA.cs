/*
 * Sets up the base action lengths with an empty array.
 */
using ObreLor.UnitData;

namespace ObreLor.User {
	public class BaseActionLengthsJJBA : BaseActionLengths {
		public BaseActionLengthsJJBA() {
			ActionLengths = new ActionLengthRef[0];
		}
	}
}
