using System;
using System.Collections.Generic;
using ObreLor.GameData;
using ObreLor.Records;

namespace ObreLor.Sprites
{
    /// <summary>
    /// One character sprite definition in program space: the game's header
    /// (ParamSprite.GetSpriteDefHeader), TileDefCount 8-byte tile-data entries, then TileGroupCount
    /// 8-byte group entries. SF headers carry the game lookup address; JJ sprites take it from
    /// their sprite group.
    /// </summary>
    public class NormalSpriteDef : Recordable, ISpriteDef
    {
        #region Fields
        private INSpriteDefHeader spriteHeader;
        private List<TileDef> tileData = new List<TileDef>();
        private List<TileGroupDef> groups = new List<TileGroupDef>();
        /// <summary>
        /// Real (user space) address of the tile code lookup block.
        /// </summary>
        private uint realLookupAddress;
        /// <summary>
        /// Set on staged copies, so they never queue writes.
        /// </summary>
        private bool preventPending = false;
        private List<Action> clearActions = new List<Action>();
        #endregion

        #region Properties
        public INSpriteDefHeader SpriteHeader { get { return spriteHeader; } }
        public List<TileDef> TileData { get { return tileData; } }
        public List<TileGroupDef> Groups { get { return groups; } }
        public uint RealLookupAddress { get { return realLookupAddress; } }
        public bool PreventPending { get { return preventPending; } }
        public RecordableObserver LookupObserver { get; set; }
        /// <summary>
        /// SF only: the sprite table's hold on this definition (see SpriteHandler).
        /// </summary>
        internal RecordableObserver TableObserver { get; set; }

        public override int SizeInBytes
        {
            get { return spriteHeader.Size + (tileData.Count * 8) + (groups.Count * 8); }
        }
        public override bool MaintainData { get { return false; } }
        protected override RecordSpaceGroup spaceGroup { get { return gameSpec.RecordMaster.ProgramSpace; } }
        #endregion

        #region Constructors
        /// <summary>
        /// Reads the definition at address. With lookupSupplied (or a header without a lookup) the
        /// lookup block is the game address gameLookupAddress; 0 then means none is known.
        /// </summary>
        public NormalSpriteDef(GameSpec spec, uint address, uint gameLookupAddress, bool finalize, bool lookupSupplied)
            : base(spec, address, finalize)
        {
            spriteHeader = spec.ParamSprite.GetSpriteDefHeader();
            spriteHeader.ReadHeader(spec, address);

            uint gameLookup = gameLookupAddress;
            if (!lookupSupplied && spriteHeader is IUsesLookup)
                gameLookup = ((IUsesLookup)spriteHeader).LookupAddress;

            if (gameLookup != 0)
            {
                realLookupAddress = SpriteHandler.LookupFromGame(gameLookup);
                SpriteDefHelper.LoadLookupBlock(spec, this);
            }

            uint entry = address + (uint)spriteHeader.Size;
            for (int i = 0; i < spriteHeader.TileDefCount; i++)
            {
                TileDef def = new TileDef(spec, this, spec.Data.Get16(entry, 4), spec.Data.Get16(entry, 6), spec.Data.Get32(entry, 0));
                def.LoadTileDataBlock(0);
                tileData.Add(def);
                entry += 8;
            }

            for (int i = 0; i < spriteHeader.TileGroupCount; i++)
            {
                TileGroupDef group = new TileGroupDef();
                group.Read(spec, entry);
                groups.Add(group);
                entry += 8;
            }
        }

        /// <summary>
        /// An unplaced copy for editing.
        /// </summary>
        private NormalSpriteDef(NormalSpriteDef source)
            : base(source.gameSpec, source.address, false)
        {
            preventPending = true;
            spriteHeader = source.spriteHeader.GetCopy();
            realLookupAddress = source.realLookupAddress;
            source.tileData.ForEach(x => tileData.Add(x.GetCopy(this)));
            source.groups.ForEach(x => groups.Add(x.GetCopy()));
        }
        #endregion

        /// <summary>
        /// Gets the definition at address, reading it on first use.
        /// </summary>
        public static NormalSpriteDef GetRecordable(GameSpec spec, uint address, uint gameLookupAddress, bool preventInitialize, bool lookupSupplied)
        {
            if (!spec.MasterList.Contains(address))
            {
                NormalSpriteDef def = new NormalSpriteDef(spec, address, gameLookupAddress, !preventInitialize, lookupSupplied);
                if (!preventInitialize && spec.CreatingBaseRecords)
                    def.InitializeRecord();
            }
            return (NormalSpriteDef)spec.MasterList.GetRecordable(address);
        }

        #region Methods
        /// <summary>
        /// A copy of the header, tile entries and groups that can be edited without touching the
        /// ROM or this definition.
        /// </summary>
        public NormalSpriteDef Stage()
        {
            return new NormalSpriteDef(this);
        }

        public void SetLookupFromReal(uint realLookup)
        {
            realLookupAddress = realLookup;
            if (spriteHeader is IUsesLookup)
                ((IUsesLookup)spriteHeader).LookupAddress = SpriteHandler.LookupFromReal(realLookup);
        }

        public void SetClearAction(Action clearAction)
        {
            clearActions.Add(clearAction);
        }

        public void RemoveClearAction(Action clearAction)
        {
            clearActions.Remove(clearAction);
        }

        /// <summary>
        /// Runs the clear actions (the holders of this definition drop it) and releases the tile
        /// data and lookup block.
        /// </summary>
        internal void Clear()
        {
            // The actions remove themselves, so a copy is walked.
            new List<Action>(clearActions).ForEach(x => x());
            tileData.ForEach(x => x.ClearData());
            if (LookupObserver != null)
            {
                LookupObserver.DisassociateBlock(false);
                LookupObserver = null;
            }
        }

        /// <summary>
        /// Lookup block moved: the new address is kept, and SF headers rewrite it.
        /// </summary>
        public void OnDataBlockMove(GameSpec spec, RecordableMoveParams p)
        {
            if (p.Removing)
                return;
            SetLookupFromReal(p.ToAddress);
            SpriteDefHelper.PendUpdate(gameSpec, this);
        }

        /// <summary>
        /// Writes the header, tile entries and groups at the current address.
        /// </summary>
        public void WriteData()
        {
            spriteHeader.TileDefCount = (ushort)tileData.Count;
            spriteHeader.TileGroupCount = (ushort)groups.Count;
            spriteHeader.WriteHeader(gameSpec, address);

            uint entry = address + (uint)spriteHeader.Size;
            foreach (TileDef def in tileData)
            {
                gameSpec.Data.Set32(entry, def.GameSource);
                gameSpec.Data.Set16(entry + 4, (ushort)def.GameLength);
                gameSpec.Data.Set16(entry + 6, (ushort)def.GameDestination);
                entry += 8;
            }
            foreach (TileGroupDef group in groups)
            {
                group.Write(gameSpec, entry);
                entry += 8;
            }
        }

        /// <summary>
        /// Size of the decoded CRAM buffer in bytes.
        /// </summary>
        public int GetRawDataSize()
        {
            return spriteHeader.RealCRamSize * 256;
        }
        #endregion
    }
}
