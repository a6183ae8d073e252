/*
 * Conversion error for a tile count that differs from the base sprite's.
 */
namespace SpriteCreator.Exceptions {
    public class TileCountMismatch : ImageConvert {
        public TileCountMismatch( string filename )
            : base( filename, "Tile counts from base sprite does not match sprite" ) {
        }
        
    }
}
