/*
 * Defines a tile and palette index pair, and an abstract recordable base for stage sprite detail
 * data kept in program space. The base class holds counts, nested lists of tile references,
 * leftover bytes and pointer locations. Subclasses supply the surface size, how a reference is
 * read at an offset, how a surface is written and how the whole record is written. When the record
 * gets a new address, its data is written there and any known pointers are updated.
 */
using System;
using System.Collections.Generic;

using ObreLor.Records;
using ObreLor.GameData;



namespace ObreLor.Sprites {
    /// <summary>
    /// Read-only pair: both indexes are set only by the constructor, and a default value holds zero
    /// for each.
    /// </summary>
    public struct TileRef {
        private ushort tileIndex;
        private ushort palIndex;

        public TileRef(ushort newTileIndex, ushort newPalIndex) {
            tileIndex = newTileIndex;
            palIndex = newPalIndex;
        }

        public ushort TileIndex {
            get { return tileIndex; }
        }

        public ushort PalIndex {
            get { return palIndex; }
        }
    }

    public abstract class StageSpriteDetail : Recordable {
        #region Fields
        protected int surfaceCount;
        protected int platformCount;
        protected List<TileRef> initialRefList = new List<TileRef>();
        protected List<List<List<TileRef>>> tileRefList = new List<List<List<TileRef>>>();
        protected int totalLength;
        protected byte[] unhandledData;
        protected uint[] pointers;
        #endregion
        #region Properties
        protected override RecordSpaceGroup spaceGroup {
            get { return gameSpec.RecordMaster.ProgramSpace;
            }
        }
        protected abstract int surfaceSizeInBytes {
            get;
        }
        /// <summary>
        /// The record space claimed is whatever totalLength holds, so it must match what WriteData
        /// writes.
        /// </summary>
        public override int SizeInBytes {
            get { return totalLength; }
        }
        public override bool MaintainData {
            get { return true; }
        }
        public List<List<List<TileRef>>> TileRefList {
            get { return tileRefList; }
        }
        #endregion

        protected StageSpriteDetail(GameSpec spec, uint address, bool finalize)
            : base(spec, address, finalize) {
        }
        protected StageSpriteDetail(GameSpec spec)
            : base(spec, 0, false) {
        }
        #region Methods
        protected abstract TileRef GetTileRef(uint offset, int index);
        protected abstract void WriteSurface(uint offset, List<TileRef> list);
        #endregion

        #region Recordable Implementation
        protected override void AfterSetAddress() {
            base.AfterSetAddress();
            // Runs after base.AfterSetAddress so the data lands at the new address before pointers
            // are redirected to it.
            WriteData();
            // A null pointers array means no pointer locations are known, so only the data is
            // rewritten.
            if (pointers != null) {
                gameSpec.Data.ChangePointers(this.address, 0, pointers);
            }
        }

        public abstract void WriteData();

        public StageSpriteDetail GetDetailCopy(GameSpec target, uint[] newPointers) {
            throw new InvalidOperationException("Not Yet Re-Implemented");
        }

        private static List<TileRef> GetRefListCopy(List<TileRef> src) {
            throw new InvalidOperationException("Not Yet Re-Implemented");
        }
        
        #endregion
    }
}
