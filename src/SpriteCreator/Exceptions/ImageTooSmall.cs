/*
 * Conversion error for an image that is too small, carrying a fixed reason text.
 */
namespace SpriteCreator.Exceptions {
    public class ImageTooSmall : ImageConvert {
        public ImageTooSmall( string filename ) :
            base( filename, "Image is too small. Must be in 1px of Width and 1px of Height" ) {
        }
        
    }
}
