/*
 * Conversion error for an oversized image; its message includes the allowed maximum width and
 * height.
 */
namespace SpriteCreator.Exceptions {
    public class ImageTooLarge : ImageConvert {
        public ImageTooLarge( string filename, int maxWidth, int maxHeight )
            : base( filename, string.Format( "Image Too Large ( Max Width: {0}, Max Height: {1})", maxWidth, maxHeight ) ) {
        }
        
    }


}
