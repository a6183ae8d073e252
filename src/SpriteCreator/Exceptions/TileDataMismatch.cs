/*
 * Conversion error for a tile data count that differs from the base sprite's.
 */
namespace SpriteCreator.Exceptions {
    public class TileDataMismatch : ImageConvert {
        public TileDataMismatch( string filename )
            : base( filename, "Tile data count from base sprite does not match sprite" ) {
        }
        
    }
}
