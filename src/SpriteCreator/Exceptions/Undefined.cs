/*
 * Catch-all conversion error with a fixed unspecified-error reason.
 */
namespace SpriteCreator.Exceptions {
    public class Undefined : ImageConvert {
        public Undefined( string filename )
            : base( filename, "Uspecified Error" ) {
        }
        
    }
}
