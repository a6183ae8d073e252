/*
 * Holds a settable array of base action-length references.
 */
using ObreLor.UnitData;

namespace ObreLor.User {
    public class BaseActionLengths {
        public ActionLengthRef[] ActionLengths;

        public BaseActionLengths() {

        }
    }
}
