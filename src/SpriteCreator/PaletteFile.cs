/*
 * Reads and writes a 64-color palette as 192 raw bytes, three per color in red, green, blue order
 * with no header. Loaded colors are fully opaque and saving drops alpha, so only the RGB values
 * survive a round trip.
 */
using System.Drawing;
using System.IO;

namespace SpriteCreator {
    internal static class PaletteFile {
        public static Color[] Get( string fileName ) {
            BinaryReader br = new BinaryReader( File.Open( fileName, FileMode.Open ) );
            Color[] adPlt = new Color[64];
            for ( int i = 0; i < 64; ++i ) {
                byte ucR = br.ReadByte();
                byte ucG = br.ReadByte();
                byte ucB = br.ReadByte();
                adPlt[i] = Color.FromArgb( 0xFF, ucR, ucG, ucB );
            }
            br.Close();
            return adPlt;
        }

        public static void Save( string filename, Color[] palette ) {
            BinaryWriter bw = new BinaryWriter( File.Open( filename, FileMode.Create ) );
            // Exactly the first 64 entries are written; a shorter array throws.
            for ( int i = 0; i < 64; ++i ) {
                bw.Write( palette[i].R );
                bw.Write( palette[i].G );
                bw.Write( palette[i].B );
            }
            bw.Close();
        }
    }
}
