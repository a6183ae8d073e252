/*
 * Recordable block in program space holding several pallet maps back to back, each with the same
 * number of fixed-size entries. The entry size comes from the map type, SF or JJ. Every child map
 * takes its entry offsets from GetMapOffset. When the block is moved, AfterSetAddress has each
 * child recompute its offsets and rewrite its entries, and then stores the new block address at
 * every location in pointers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorleRel.Records;
using ObreLor.GameData;

namespace ObreLor.Sprites
{
    public class RecordablePalletMap : Recordable
    {
        List<PalletMap> palletMaps;
        Type mapType;
        /// <summary>
        /// Entry size in bytes for the chosen map type: 12 for PalletMapSF and 8 for PalletMapJJ.
        /// </summary>
        int properIndexSize;
        /// <summary>
        /// Locations in the game data that each receive the block's address when it moves.
        /// </summary>
        UInt32[] pointers;

        /// <summary>
        /// Bytes taken by one child map. Map i starts at address + i * mapSize.
        /// </summary>
        int mapSize;

        public List<PalletMap> PalletMaps
        {
            get { return palletMaps; }
        }

        public override int SizeInBytes
        {
            get 
            {
                int res = 0;

                // Sums over the child maps, so 3 maps of 4 SF pallets give 3 * 4 * 12 = 144 bytes.
                palletMaps.ForEach(x => res += x.GetMapCount() * properIndexSize);

                return res;
            }
        }

        public override bool MaintainData
        {
            get { return false; }
        }

        protected override LorleRel.Records.RecordSpaceGroup spaceGroup
        {
            get { return gameSpec.RecordMaster.ProgramSpace; }
        }

        public RecordablePalletMap(GameSpec spec, uint address, int mapCount, int palletsPerMap, 
            UInt32[] pointers, Type newMapType, bool finalize = true)
            : base(spec, address, finalize)
        {
            this.pointers = pointers;

            palletMaps = new List<PalletMap>();
            mapType = newMapType;

            // Must run before mapSize is computed and before any child map is built, because both
            // use properIndexSize. An unsupported type throws here.
            SetProperIndexSize();
            // The stride is the entry size of mapType per pallet.
            mapSize = palletsPerMap * properIndexSize;

            // mapSize must already be set, because each child constructor calls RefreshOffsets,
            // which asks GetMapOffset where the child starts.
            for (int i = 0; i < mapCount; i++)
            {
                palletMaps.Add(new PalletMapSF(spec, this, i, palletsPerMap));
            }
        }

        /// <summary>
        /// Adopts maps that already exist instead of loading them. All maps must have the same
        /// pallet count as the first one, and that count sets mapSize.
        /// </summary>
        public RecordablePalletMap(GameSpec spec, uint address, PalletMap[] srcPalletMaps, 
            UInt32[] pointers, Type newMapType, bool finalize = true)
            : base(spec, address, finalize)
        {
            this.pointers = pointers;

            if (srcPalletMaps == null)
                throw new ArgumentException("srcPalletMaps cannot be null");
            if (srcPalletMaps.Length == 0)
                throw new ArgumentException("srcPalletMaps cannot be empty");

            mapType = newMapType;

            SetProperIndexSize();

            int palletCount = srcPalletMaps[0].GetMapCount();

            mapSize = properIndexSize * palletCount;

            palletMaps = new List<PalletMap>();
            palletMaps.AddRange(srcPalletMaps);
            palletMaps.ForEach(x =>
                {
                    if (x.GetMapCount() != palletCount)
                        throw new ArgumentException("Pallet counts within srcPalletMaps do not match");
                });
            // Runs only after the count check passes. SetParent throws if a map already has a
            // parent.
            palletMaps.ForEach(x => x.SetParent(this));
        }


        /// <summary>
        /// Returns the record already in the master list at this address if there is one, and
        /// ignores the other arguments in that case. A new record is initialized only while base
        /// records are being created.
        /// </summary>
        public static RecordablePalletMap GetRecordable(GameSpec spec, UInt32 address, int mapCount, int palletsPerMap,
            UInt32[] pointers, Type newMapType)
        {
            if (!spec.MasterList.Contains(address))
            {
                RecordablePalletMap newPalMap = new RecordablePalletMap(spec, address, mapCount, palletsPerMap,
                    pointers, newMapType);

                if (spec.CreatingBaseRecords)
                    newPalMap.InitializeRecord();
            }

            return (RecordablePalletMap)spec.MasterList.GetRecordable(address);
        }

        private void SetProperIndexSize()
        {
            if (mapType == typeof(PalletMapSF))
                properIndexSize = PalletMapSF.IndexSize;
            else if (mapType == typeof(PalletMapJJ))
                properIndexSize = PalletMapJJ.IndexSize;
            else
                throw new Exception("Map Type not supported");
        }

        /// <summary>
        /// Replaces the pallet and writes the slot's entry into the game data at once.
        /// </summary>
        public void SetPallet(int mapIndex, int palletIndex, GamePallet pallet)
        {
            palletMaps[mapIndex].SetPallet(palletIndex, pallet);
            palletMaps[mapIndex].UpdatePalletInfo(palletIndex);
        }

        /// <summary>
        /// The base call sets the new address, which the offset recomputation below depends on. The
        /// pointer update comes last, so every pointer refers to a table whose entries are already
        /// rewritten.
        /// </summary>
        protected override void AfterSetAddress()
        {
 	        base.AfterSetAddress();

            palletMaps.ForEach(x =>
                {
                    x.RefreshOffsets();
                    x.UpdatePalletInfoAll();
                });

            UpdatePointers();
        }

        /// <summary>
        /// For example, a 48-byte map size puts map 2 at address + 96.
        /// </summary>
        public uint GetMapOffset(int index)
        {
            return (uint)(index * mapSize) + address;
        }

        private void UpdatePointers()
        {
            for (int i = 0; i < pointers.Length; i++)
            {
                gameSpec.Data.Set32(pointers[i], address);
            }
        }

    }
}
