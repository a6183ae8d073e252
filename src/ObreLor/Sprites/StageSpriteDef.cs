using System;
using ObreLor.Records;
using ObreLor.GameData;

namespace ObreLor.Sprites {
    /// <summary>
    /// Represents the information in Rayman 2's Sprite Definitions used for Game Stage Sprite Lists
    /// </summary>
    public class StageSpriteDef : ISpriteDef {
        #region Fields
        /// <summary>
        /// The Tile Definiton Data
        /// </summary>
        private TileDef tileData;
        /// <summary>
        /// The Spec Reference for handling Spec specific information
        /// </summary>
        private GameSpec gameSpec;
        /// <summary>
        /// Unknown value stored in the sprite definition
        /// </summary>
        protected uint unknown;
        /// <summary>
        /// The game referenced address of the Tile Code Lookup Block
        /// </summary>
        private uint lookupAddr;
        /// <summary>
        /// The raw File / RAM Source Space Address of the start of the Tile Code Lookup Block
        /// </summary>
        private uint realLookupAddr;
        /// <summary>
        /// Used to prevent a span of incorrect data written to the ROM while a lookup block movement is in progress
        /// </summary>
        private bool preventPending = false;
        /// <summary>
        /// The Index for the Sprite Def, for use in Game Engine naming reference
        /// </summary>
        public int Index;

        private StageSpriteTileMap parent;
        #endregion
        #region Properties
        public TileDef TileData {
            get { return tileData; }
        }
        public uint RealLookupAddress {
            get { return realLookupAddr; }
        }
        public bool PreventPending {
            get { return preventPending; }
        }
        public RecordableObserver LookupObserver { get; set; }
        public uint LookupAddress {
            get { return lookupAddr; }
        }
        public uint Length {
            get { return tileData.GameLength; }
        }
        public uint DataAddress {
            get { return tileData.GameSource; }
        }
        public uint Unknown {
            get { return unknown; }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Reads a 16-byte record at address: +0 game lookup address, +4 tile length, +8 tile data
        /// address, +12 unknown value. realLookupAddr must be set before LoadLookupBlock, because
        /// that call reads RealLookupAddress.
        /// </summary>
        public StageSpriteDef(GameSpec spec, StageSpriteTileMap parent, uint address, int index, bool loadBlock = false) {
            this.parent = parent;

            this.Index = index;
            gameSpec = spec;
            lookupAddr = gameSpec.Data.Get32(address, 0);
            realLookupAddr = SpriteDefHelper.GetSourceFromGame(lookupAddr);
            SpriteDefHelper.LoadLookupBlock(gameSpec, this);
            uint dataAddr = gameSpec.Data.Get32(address + 8, 0);
            // The raw length is passed through FixStageTileLength before it is used, so Length can
            // differ from the stored word.
            uint length = GameData.Parameters.ParamStageSprite.FixStageTileLength(gameSpec, spec.Data.Get32(address + 4, 0));
            tileData = new TileDef(gameSpec, this, length, 0, dataAddr);
            tileData.LoadTileDataBlock(0); //0 indicates the data is not compressed
            unknown = gameSpec.Data.Get32(address + 12, 0);
        }

        /// <summary>
        /// Leaves parent unset and Index at zero, so SetParent must be called before WriteData.
        /// </summary>
        public StageSpriteDef(GameSpec spec, StageSpriteTileMap parent, uint lookupAddr, uint dataAddr, uint length, uint unknown) {
            gameSpec = spec;
            this.lookupAddr = lookupAddr;
            this.unknown = unknown;
            this.realLookupAddr = SpriteDefHelper.GetSourceFromGame(lookupAddr);
            SpriteDefHelper.LoadLookupBlock(gameSpec, this);
            tileData = new TileDef(gameSpec, this, length, 0, dataAddr);
            tileData.LoadTileDataBlock(0); //0 indicates the data is not compressed
        }
        #endregion
        #region Methods
        public void SetParent(StageSpriteTileMap parent) {
            this.parent = parent;
        }
        /// <summary>
        /// Runs when the lookup block moves. Both addresses are updated first, so the queued write
        /// stores the new game address. PendUpdate ignores the call while PreventPending is set.
        /// </summary>
        public void OnDataBlockMove(GameSpec spec, RecordableMoveParams p) {
            //Update the address
            realLookupAddr = p.ToAddress;
            lookupAddr = SpriteDefHelper.GetGameLookupFromReal(realLookupAddr);
            SpriteDefHelper.PendUpdate(gameSpec, this);
        }
        /// <summary>
        /// Does not write the record itself; the parent rewrites the entry at Index.
        /// </summary>
        public void WriteData() {
            parent.UpdateAddress (Index);

        }
        /// <summary>
        /// Uses RealLength, the byte size of the block, not the game length in Length.
        /// </summary>
        public int GetRawDataSize() {
            return (int) tileData.RealLength;
        }
        #endregion
    }
}
