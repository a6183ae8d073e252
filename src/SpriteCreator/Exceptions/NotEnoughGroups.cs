/*
 * Conversion error for when there are not enough tiles to fill a sprite group.
 */
namespace SpriteCreator.Exceptions {
    public class NotEnoughGroups : ImageConvert {
        public NotEnoughGroups( string filename )
            : base( filename, "Not enough tiles to fill sprite group" ) {
        }
        
    }
}
