using System;
using System.Collections.Generic;
using ObreLor.Records;
using ObreLor.GameData;
using System.Drawing;

namespace ObreLor.Sprites {
    /// <summary>
    /// Represents palette data with a variable number of 64 color palettes of 128 bytes each
    /// The colors are read and written through PaletteService
    /// </summary>
    public class GamePalette : Recordable {
        #region Fields
        /// <summary>
        /// The Number of Palettes in this data
        /// </summary>
        int paletteCount;
        /// <summary>
        /// The buffered data
        /// </summary>
        byte[][] data;
        /// <summary>
        /// Can be set only once; see SetReferenceGroup.
        /// </summary>
        PaletteReferenceGroup referenceGroup;
        #endregion
        #region Properties
        public int PaletteCount {
            get { return paletteCount; }
        }
        public override int SizeInBytes {
            // Each palette is 64 colours of 2 bytes, so 128 bytes. For example, 3 palettes take
            // 384 bytes.
            get { return paletteCount * 128; }
        }
        public override bool MaintainData {
            get { return false; }
        }
        protected override RecordSpaceGroup spaceGroup {
            get { return gameSpec.RecordMaster.UserSpace; }
        }
        /// <summary>
        /// In the Game, this is where the palette is located upon loading
        /// </summary>
        public uint GamePaletteOffset { 
            // Unlike lookup addresses, this is not halved: address 0x1000 gives 0x401000.
            get { 
                return address + 0x400000u; 
            } 
        }
        public uint Length { 
            get { 
                return (uint) (paletteCount * 128); 
            } 
        }
        public PaletteReferenceGroup ReferenceGroup {
            get { return referenceGroup; }
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Initalizes the class
        /// </summary>
        /// <param name="spec"></param>
        /// <param name="address"></param>
        /// <param name="paletteCount"></param>
        /// <param name="finalize"></param>
        public GamePalette(GameSpec spec, uint address, int paletteCount, bool finalize = true)
            : base(spec, address, finalize){
            // data stays null until BufferData or GetCopy fills it.
            this.paletteCount = paletteCount;
        }
        /// <summary>
        /// Address 0 with paletteCount 0. GetCopy fills the count and buffer after this.
        /// </summary>
        public GamePalette(GameSpec spec)
            : base(spec, 0, false) {
        }
        #endregion
        /// <summary>
        /// Gets a Game Palette
        /// </summary>
        /// <param name="spec"></param>
        /// <param name="address"></param>
        /// <param name="paletteCount"></param>
        /// <returns></returns>
        public static GamePalette GetRecordable(GameSpec spec, uint address, int paletteCount, bool preventInitialize = false) {
            // The master list is keyed by address. If a record already exists there, it is
            // returned as is and paletteCount is ignored.
            if (!spec.MasterList.Contains(address)) {
                GamePalette obj = new GamePalette(spec, address, paletteCount);
                // InitializeRecord runs only while base records are being created.
                if (!preventInitialize && spec.CreatingBaseRecords){
                    obj.InitializeRecord();
                }
            }
            return (GamePalette)spec.MasterList.GetRecordable(address);
        }

        /// <summary>
        /// Sets the reference group, if none is set yet
        /// </summary>
        /// <param name="newReferenceGroup"></param>
        public void SetReferenceGroup(PaletteReferenceGroup newReferenceGroup) {
            // The first group set wins; later calls are ignored.
            if (referenceGroup == null) {
                referenceGroup = newReferenceGroup;
            }
        }

        public void AddReference(IPaletteReference newReference) {
            // SetReferenceGroup must be called before any reference is added.
            if (referenceGroup == null) {
                throw new InvalidOperationException("Reference Group Not Set");
            }
            referenceGroup.Add(newReference);
        }

        #region Recordable Implementation
        /// <summary>
        /// The copy carries the bytes read now, not a link to this address. They reach the target
        /// data only when its buffer is applied.
        /// </summary>
        protected override Recordable GetCopy(GameSpec spec) {
            GamePalette retVal = new GamePalette(spec);
            retVal.paletteCount = this.paletteCount;
            retVal.data = GetBuffer();
            return retVal;
        }

        public GamePalette GetGamePaletteCopy(GameSpec spec) {
            return (GamePalette) GetCopy(spec);
        }

        /// <summary>
        /// Gets a specific color table from the group by index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Color[] GetPalette(int index) {
            // Palette i starts at address + i * 128, so index 2 reads from address + 256.
            if (index >= paletteCount) { throw new ArgumentOutOfRangeException("Invalid Index"); }
            return PaletteService.GetPalette(gameSpec, (uint)(index * 128) + address);
        }
        /// <summary>
        /// Gets all of the Palettes
        /// </summary>
        /// <returns></returns>
        public Color[][] GetPaletteSet() {
            Color[][] retVal = new Color[paletteCount][];
            for (int i = 0; i < paletteCount; i++) {
                retVal[i] = GetPalette(i);
            }
            return retVal;
        }
        /// <summary>
        /// Sets a specific color table from the group by index
        /// </summary>
        /// <param name="index"></param>
        /// <param name="palette"></param>
        public void SetPalette(int index, Color[] palette) {
            if (index >= paletteCount) { throw new ArgumentOutOfRangeException("Invalid Index"); }
            // Exactly 64 colours are needed to fill the 128 bytes.
            if (palette.Length != 64) { throw new ArgumentException("Color does not match expected length"); }
            PaletteService.SetPalette(gameSpec, (uint) (index * 128) + address, palette);
        }

        private byte[][] GetBuffer() {
            List<byte[]> bufferList = new List<byte[]>();
            for (int i = 0; i < paletteCount; i++) {
                bufferList.Add(gameSpec.Data.GetBlock(address + (uint)(i * 128), 128));
            }
            return bufferList.ToArray();
        }
        protected override void BufferData() {
            data = GetBuffer();
        }
        protected override void ApplyBuffer() {
            for (int i = 0; i < paletteCount; i++) {
                gameSpec.Data.SetBlock(address + (uint)(i * 128), data[i]);
            }
        }
        /// <summary>
        /// Buffers from the old address before the move. AfterSetAddress then writes the same bytes
        /// to the new address, since MaintainData is false.
        /// </summary>
        protected override void BeforeDataMove() {
            base.BeforeDataMove();
            BufferData();
        }
        protected override void AfterSetAddress() {
            base.AfterSetAddress();
            ApplyBuffer();
        }
        /// <summary>
        /// Passes the buffered data to RAM and ROM and then unbuffers it
        /// </summary>
        public void ApplyAndClear() {
            // Needs a filled buffer from BufferData, a move or GetCopy. After this call data is
            // null, so a second call has nothing to apply.
            ApplyBuffer();
            data = null;
        }
        #endregion
    }
}
