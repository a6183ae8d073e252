/*
 * Builds the binary definition of a sprite from its tile groups: a header with the counts, then
 * one 8-byte tile-data entry per distinct data source, then one 8-byte entry per group pointing
 * into that data with position, size and flip flags. GetSpriteData writes groups in array order,
 * so CompleteGroup must run first if they should be ordered largest first. The header size depends
 * on the game's ParamSprite settings.
 */
using ObreLor.GameData;
using System;
using System.Collections.Generic;

namespace SpriteCreator {
    public class SpriteRomInfo {
        private GameSpec spec;
        private int groupCount;
        private int tileDataCount;
        private int calcTileDataCount;
        private int cramSize;
        private TileGroup[] groups;
        private int tileDataStart { get; set; }
        private int lookupAddrLen { get; set; }
        public TileGroup[] Groups { get { return groups; } }
        private int indexInBatch;
        public int IndexInBatch { get { return indexInBatch; } }

        public SpriteRomInfo( GameSpec gameSpec,
                                int srcIndexInBatch,
                                TileGroup[] sourceGroups,
                                int srcTileDataCount,
                                int srcCRamSize ) {

            spec = gameSpec;
            indexInBatch = srcIndexInBatch;

            // Four extra bytes hold the lookup address when the game uses an internal lookup.
            lookupAddrLen = spec.ParamSprite.InternalLookup ? 4 : 0;
            tileDataStart = spec.ParamSprite.UnknownDataCount + this.lookupAddrLen + 0x04;

            cramSize = srcCRamSize;
            groups = sourceGroups;
            groupCount = groups.Length;

            // Counts distinct data sources; groups sharing a RealSource share one tile-data entry.
            int actualTileDataCount = GetTileDataCount();

            // A caller-given count replaces the computed one; if it is larger, suppression is
            // switched off so every group writes its own tile-data entry. Example: three groups
            // over two sources with srcTileDataCount 3 give tileDataCount 3 and three entries.
            if ( srcTileDataCount != 0 ) {
                if ( actualTileDataCount < srcTileDataCount ) {
                    doSuppress = false;
                }
                tileDataCount = srcTileDataCount;
                return;
            }
            tileDataCount = actualTileDataCount;

        }

        /// <summary>
        /// While true, a data source already written is not written again.
        /// </summary>
        private bool doSuppress = true;

        private void BuildTileDefRange() {
        }

        public byte[] GetLookupTable() {
            return null;
        }


        public int GetSpriteDataSize() {
            // Example: tileDataStart 8, two groups and one tile-data entry give 8 + 16 + 8 = 32
            // bytes.
            return this.tileDataStart + ( this.groupCount * 0x08 ) + ( this.tileDataCount * 0x08 );
        }

        public void CompleteGroup() {
            Array.Sort( groups, delegate( TileGroup x, TileGroup y ) {
                // Sorts by area, largest first; Array.Sort is not stable, so groups of equal area
                // may change order.
                return ( y.Width * y.Height ) - ( x.Width * x.Height );
            } );
        }

        private int GetTileDataCount() {
            HashSet<uint> tdbHash = new HashSet<uint>();
            for ( int i = 0; i < groups.Length; ++i ) {
                tdbHash.Add( groups[i].DataBlock.RealSource ); // use real source so we know that we are reusing the same source
            }
            return tdbHash.Count;
        }

        public unsafe byte[] GetSpriteData( uint lookupOffset ) {

            byte[] sprData = new byte[this.GetSpriteDataSize()];

            // fixed pins the array so the pointers below stay valid while the header and entries
            // are written.
            fixed ( byte* pbData = sprData ) {

                ushort* p16 = (ushort*)pbData;
                uint* p32 = (uint*)pbData;

                // Without an internal lookup the count fields move two 16-bit slots further in.
                int lh_i = ( spec.ParamSprite.InternalLookup == true ) ? 0 : 0x02;
                p16[0] = Helper.Rotate16( spec.ParamSprite.NewSpriteStart );
                p16[2] = Helper.Rotate16( 0x0001 );
                p16[2 + lh_i] = Helper.Rotate16( (ushort)tileDataCount );
                p16[3 + lh_i] = Helper.Rotate16( (ushort)groupCount );

                // Points just past the count fields, where the lookup address goes when enabled.
                p32 = (uint*)( p16 + 4 + lh_i );

                // Example: lookupOffset 0x1000 is stored as (0x1000 + 0x400000) >> 1 = 0x200800,
                // passed through Rotate32.
                if ( spec.ParamSprite.InternalLookup ) {
                    *p32 = Helper.Rotate32( ( lookupOffset + 0x400000 ) >> 1 );
                }

                uint tileBreak = 0x0100;


                // Maps each RealSource to its offset in the tile data; the first loop adds every
                // source, so the lookup in the second loop always finds one.
                Dictionary<uint, uint> offsetTable = new Dictionary<uint, uint>();
                uint currentDataOffset = 0;
                int currentFillCount = 0;
                for ( int i = 0; i < groupCount; ++i ) {

                    TileGroup t = groups[i];

                    if ( !offsetTable.ContainsKey( groups[i].DataBlock.RealSource ) || !doSuppress ) {

                        // Tile-data entries are packed back to back by currentFillCount, not by
                        // group index.
                        int startWrite = tileDataStart + ( currentFillCount * 0x08 );
                        p32 = (uint*)( pbData + startWrite );

                        *p32 = Helper.Rotate32( ( t.DataBlock.RealSource + 0x400000 ) >> 1 );

                        int length = (int)t.DataBlock.Length;
                        p16 = (ushort*)( pbData + startWrite + 0x04 );

                        uint dataLocation;
                        // With suppression off, a repeated source reuses its earlier data location
                        // instead of taking new space.
                        if ( !doSuppress && offsetTable.ContainsKey( groups[i].DataBlock.RealSource ) ) {
                            dataLocation = offsetTable[groups[i].DataBlock.RealSource];
                        }
                        else {
                            dataLocation = currentDataOffset;
                            offsetTable[groups[i].DataBlock.RealSource] = currentDataOffset;
                            // New sources are laid out one after another; a source of length 0x40
                            // at offset 0 moves the next one to 0x40.
                            currentDataOffset += groups[i].DataBlock.Length;
                        }

                        // Length code: 0x40 bytes gives ((0x40 >> 3) - 2) >> 1 = 3; the location
                        // is stored divided by 16.
                        p16[0] = Helper.Rotate16( (ushort)( ( ( length >> 3 ) - 0x02 ) >> 1 ) );
                        p16[1] = Helper.Rotate16( (ushort)( ( dataLocation >> 4 ) ) );

                        currentFillCount++;
                    }

                }

                // Second pass writes one entry per group in array order; after it, cramSize fills
                // header slot 1 + lh_i.
                for ( int i = 0; i < groupCount; ++i ) {
                    TileGroup t = groups[i];

                    uint gOffset = offsetTable[groups[i].DataBlock.RealSource];
                    // Group entries follow all tileDataCount tile-data slots, so they start at the
                    // same place whether or not entries were suppressed.
                    int grpDat = tileDataStart + ( 0x08 * tileDataCount + i * 0x08 );
                    // Position relative to the axis: StartX 10 with XAxis 16 gives -6, stored
                    // below as the 12-bit value 0xFFA.
                    int basex = t.StartX - t.XAxis;
                    int basey = t.StartY - t.YAxis;
                    // A size of 4 is stored as 3, keeping each dimension within its two bits in
                    // byte 6.
                    int w = ( t.Width == 0x04 ) ? 0x03 : t.Width;
                    int h = ( t.Height == 0x04 ) ? 0x03 : t.Height;

                    // Bit 0x02 is always set; 0x08 marks a horizontal flip and 0x10 a vertical
                    // flip.
                    byte flags = 0x02;

                    if ( t.FlipX ) {
                        flags |= 0x08;
                    }
                    if ( t.FlipY ) {
                        flags |= 0x10;
                    }

                    *(ushort*)( pbData + grpDat ) = Helper.Rotate16( (ushort)( ( ( gOffset + groups[i].OffsetInData ) / tileBreak ) * 0x02 ) );
                    // The 16-bit value just written is the data offset in 0x100 steps times two:
                    // gOffset 0x200 plus OffsetInData 0x100 gives (0x300 / 0x100) * 2 = 6.
                    pbData[grpDat + 0x02] = flags;
                    pbData[grpDat + 0x03] = 0x00;
                    p16 = (ushort*)( pbData + grpDat + 0x04 );
                    *p16 = Helper.Rotate16( (ushort)( basex & 0xFFF ) );
                    // Size bits go into byte 6 first; basey is then ORed into the same 16 bits
                    // rather than assigned, so they are kept.
                    pbData[grpDat + 0x06] = (byte)( ( h << 6 ) | ( w << 4 ) );
                    p16 = (ushort*)( pbData + grpDat + 0x06 );
                    *p16 |= Helper.Rotate16( (ushort)( basey & 0xFFF ) );


                }
                *(ushort*)( (short*)pbData + ( 1 + lh_i ) ) = Helper.Rotate16( (ushort)( this.cramSize ) );

            }

            return sprData;

        }
    }
}
