/*
 * Small shared helpers: sign handling for 32-bit values, directory path normalization, flipping a
 * byte-per-pixel image buffer, and turning a game address into a palette offset.
 */
using System;

namespace ObreLor {
    public static class Helper {

        public static int GetSignedValue( uint source ) {
            // The uint is reinterpreted as int and a negative value is negated, so 0xFFFFFFFE (-2)
            // returns 2; 0x80000000 negates to itself in unchecked arithmetic and stays
            // int.MinValue.
            if ( (int)source < 0 ) {
                return ( ~(int)source ) + 1;
            }
            return (int)source;
        }


        /// <summary>
        /// Adds one trailing directory separator unless one is already there, so "C:\roms" becomes
        /// "C:\roms\". An empty string is returned unchanged.
        /// </summary>
        public static string FixPath( string srcPath ) {
            if ( srcPath.Length == 0 ) {
                return srcPath;
            }
            return srcPath + ( srcPath.Substring( srcPath.Length - 1, 1 ) == System.IO.Path.DirectorySeparatorChar.ToString() ? "" : System.IO.Path.DirectorySeparatorChar.ToString() );
        }


        public static byte[] FlipBuffer( byte[] source, int width, int height, bool flipX, bool flipY ) {
            if ( !flipX && !flipY ) {
                throw new InvalidOperationException( "Flip X or Flip Y should be set" );
            }
            if ( width * height != source.Length ) {
                throw new ArgumentException( "Width * Height is not equal to the byte buffer" );
            }

            byte[] dest = new byte[source.Length];

            // Each flipped axis runs backwards while dest is filled in plain row order; with width
            // 3 and flipX, the source row a b c becomes c b a.
            int xI = ( flipX ? width - 1 : 0 );
            int endX = flipX ? -1 : width;
            int xInc = flipX ? -1 : 1;

            int yI = flipY ? height - 1 : 0;
            int endY = flipY ? -1 : height;
            int yInc = flipY ? -1 : 1;
            

            int index = 0;

            for ( int y = yI; y != endY; y += yInc ) {
                for ( int x = xI; x != endX; x += xInc ) {
                    dest[index] = source[y * width + x];
                    ++index;
                }
            }
            return dest;
        }

        public static uint PaletteOffsetFromGame( uint srcOffset ) {
            // Unsigned subtraction, so inputs below 0x400000 wrap around; SpriteRomInfo adds the
            // same 0x400000 when writing addresses.
            return srcOffset - 0x400000;
        }


    }
}
