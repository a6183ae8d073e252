/*
 * Conversion error raised when an image has no pixels to convert.
 */
namespace SpriteCreator.Exceptions {
    public class EmptyImage : ImageConvert {
        public EmptyImage( string filename )
            : base( filename, "Image does not contain any pixels to convert" ) {
        }
        
    }
}
