/*
 * Immutable description of one block of tile data: its length, a destination, and the source
 * offset SpriteRomInfo uses to recognize blocks that share the same data.
 */
namespace SpriteCreator {
    public class TileDataBlock {
        public uint Length { get { return this.length; } }
        public uint Destination { get { return this.destination; } }
        public uint RealSource { get { return this.sourceOffset; } }

        private uint length,
                    destination,
                    sourceOffset = uint.MaxValue;

        public TileDataBlock( uint offset, uint sourceLength, uint sourceDestination ) {
            sourceOffset = offset;
            length = sourceLength;
            destination = sourceDestination;
        }
    }

}
