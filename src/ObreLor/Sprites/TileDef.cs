using ObreLor.GameData;
using ObreLor.Records;

namespace ObreLor.Sprites
{
    /// <summary>
    /// One 8-byte tile-data entry of a sprite definition: 32-bit game source ((real + 0x400000)
    /// >> 1), 16-bit game length (((length &lt;&lt; 1) + 2) &lt;&lt; 3 decoded bytes) and 16-bit
    /// destination in 16-byte units. The compressed data is a TileDataBlock, observed so that a
    /// move of the block rewrites the source of this entry.
    /// </summary>
    public class TileDef
    {
        private GameSpec gameSpec;
        private ISpriteDef parent;
        private uint gameLength;
        private uint gameSource;
        private uint destination;
        private RecordableObserver dataObserver;

        public uint GameLength { get { return gameLength; } }
        public uint GameSource { get { return gameSource; } }
        public uint RealSource { get { return SpriteDefHelper.GetSourceFromGame(gameSource); } }
        public uint RealLength { get { return SpriteDefHelper.GetRealLength(gameLength); } }
        /// <summary>
        /// Destination in the CRAM buffer, in bytes. Stored in 16-byte units, so the low 4 bits
        /// are dropped.
        /// </summary>
        public uint RealDestination
        {
            get { return destination << 4; }
            set { destination = value >> 4; }
        }
        public int DestTile { get { return (int)(RealDestination / 256); } }
        public int TileCount { get { return (int)(RealLength / 256); } }
        internal uint GameDestination { get { return destination; } }
        internal ISpriteDef Parent { get { return parent; } }

        public TileDef(GameSpec spec, ISpriteDef parent, uint gameLength, uint destination, uint gameSource)
        {
            gameSpec = spec;
            this.parent = parent;
            this.gameLength = gameLength;
            this.destination = destination;
            this.gameSource = gameSource;
        }

        /// <summary>
        /// Registers this entry with the block holding its data. Mode 0: the block size is found by
        /// decoding it.
        /// </summary>
        public void LoadTileDataBlock(int mode = 0)
        {
            dataObserver = new RecordableObserver(TileDataBlock.GetRecordable(gameSpec, this, mode), new RecordableMove(OnDataBlockMove), this);
        }

        /// <summary>
        /// Points this entry at another block (same decoded data) and queues the parent's write.
        /// </summary>
        public void ChangeBlock(TileDataBlock newBlock)
        {
            ClearData();
            gameSource = SpriteDefHelper.GetGameLookupFromReal(newBlock.Address);
            dataObserver = new RecordableObserver(newBlock, new RecordableMove(OnDataBlockMove), this);
            SpriteDefHelper.PendUpdate(gameSpec, parent);
        }

        /// <summary>
        /// Releases the block; the last entry to let go frees its space for consolidation.
        /// </summary>
        public void ClearData()
        {
            if (dataObserver != null)
            {
                dataObserver.DisassociateBlock(false);
                dataObserver = null;
            }
        }

        private void OnDataBlockMove(GameSpec spec, RecordableMoveParams p)
        {
            if (p.Removing)
                return;
            gameSource = SpriteDefHelper.GetGameLookupFromReal(p.ToAddress);
            SpriteDefHelper.PendUpdate(gameSpec, parent);
        }

        internal TileDef GetCopy(ISpriteDef newParent)
        {
            return new TileDef(gameSpec, newParent, gameLength, destination, gameSource);
        }
    }
}
