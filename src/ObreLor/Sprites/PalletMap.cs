/*
 * Abstract table of pallet entries in the game data, where each slot at offsets[i] describes one
 * pallet block. Subclasses decode their entry layout in LoadPallets and pass each entry to
 * LoadPallet, which appends the GamePallet (or null for an empty slot) to the mapped list and its
 * destination to a parallel list. UpdatePalletInfo is the list's callback and rewrites an entry at
 * the same offset. Offsets come either straight from the caller or, when there is a parent
 * RecordablePalletMap, from the parent's map start plus the entry size for each slot.
 */
using System;
using System.Collections.Generic;
using ObreLor.GameData;

namespace ObreLor.Sprites
{
    public abstract class PalletMap
    {
        /// <summary>
        /// Holds the GamePallet of each slot. Its index i matches offsets[i] and
        /// destinationList[i], because LoadPallets adds slots in offset order.
        /// </summary>
        protected LorleRel.Data.MappedRecordableList recordableList;
        protected List<uint> destinationList;
        protected GameSpec gameSpec;
        protected int count;
        /// <summary>
        /// -1 means no position in a parent has been assigned, and SetIndex accepts only that
        /// state.
        /// </summary>
        protected int index = -1;
        protected List<UInt32> offsets = new List<uint>();


        private RecordablePalletMap parent;

        protected abstract int localIndexSize
        { get; }
        protected abstract void LoadPallets();


        public int Count
        {
            get { return count; }
        }



        /// <summary>
        /// Maps built this way have no parent, so RefreshOffsets throws for them. LoadPallets can
        /// be deferred by passing suspendLoad.
        /// </summary>
        public PalletMap(GameSpec spec, UInt32[] newOffsets, bool suspendLoad)
        {
            count = newOffsets.Length;

            Init(spec);

            this.offsets.AddRange(newOffsets);

            if (!suspendLoad)
                LoadPallets();
        }

        /// <summary>
        /// The order matters: Init must create the lists, and RefreshOffsets must compute the slot
        /// offsets, before LoadPallets reads the entries.
        /// </summary>
        public PalletMap(GameSpec spec, RecordablePalletMap parent, int index, int count)
        { 
            this.parent = parent;

            this.count = count;

            this.index = index;

            Init(spec);

            RefreshOffsets();

            LoadPallets();
        }

        public uint GetDestination(int index)
        {
            return this.destinationList[index];
        }

        /// <summary>
        /// Recomputes every slot offset from the parent's current base. For example, with a parent
        /// map offset of 0x1000 and a 12-byte entry, slot 2 sits at 0x1018.
        /// </summary>
        public void RefreshOffsets()
        {
            if (parent == null)
                throw new InvalidOperationException("Parent must exist to use RefreshOffsets");

            offsets.Clear();

            for (int i = 0; i < count; i++)
            {
                offsets.Add(parent.GetMapOffset(index) + (UInt32)(localIndexSize * i));
            }
        }

        protected void Init(GameSpec spec)
        {
            gameSpec = spec;

            recordableList = new LorleRel.Data.MappedRecordableList(gameSpec, UpdatePalletInfo);

            destinationList = new List<uint>();
        }

        /// <summary>
        /// Replaces only the pallet and leaves the stored destination unchanged.
        /// </summary>
        public void SetPallet(int index, GamePallet pallet)
        {
            recordableList.ReplaceMap(index, pallet);
        }

        public GamePallet GetMap(int index)
        {
            return (GamePallet)recordableList.GetMap(index);
        }

        public int GetMapCount()
        {
            return recordableList.MapCount;
        }

        /// <summary>
        /// Keeps the pallet list and the destination list the same length, so GetDestination(i)
        /// stays aligned with GetMap(i).
        /// </summary>
        public void AddMap(GamePallet pallet, uint destination)
        {
            recordableList.AddMap(pallet);

            destinationList.Add(destination);
        }

        public void ReplaceMap(GamePallet pallet, uint destination, int index)
        {
            recordableList.ReplaceMap(index, pallet);

            destinationList[index] = destination;
        }

        public void ClearMap(int index, bool update = false, bool consolidate = false)
        {
            recordableList.ClearMap(index, update, consolidate);
        }


        /// <summary>
        /// Writes the pallet's offset plus 0x400000, its destination and its byte length as three
        /// consecutive 32-bit words. A null pallet writes three zeros, which LoadPallet reads back
        /// as an empty slot.
        /// </summary>
        public void UpdatePalletInfo(int palletIndex)
        {
            GamePallet pal = (GamePallet)this.recordableList.GetMap(palletIndex);

            UInt32 offs = this.offsets[palletIndex];

            if (pal != null)
            {
                this.gameSpec.Data.Set32(offs, pal.GamePalletOffset);
                this.gameSpec.Data.Set32(offs + 4, destinationList[palletIndex]);
                this.gameSpec.Data.Set32(offs + 8, pal.Length);
            }
            else
            {
                this.gameSpec.Data.Set32(offs, 0);
                this.gameSpec.Data.Set32(offs + 4, 0);
                this.gameSpec.Data.Set32(offs + 8, 0);
            }
        }

        public void UpdatePalletInfoAll()
        {
            for (int i = 0; i < this.recordableList.MapCount; i++)
                UpdatePalletInfo(i);
        }

        public GamePallet GetGamePallet(int index)
        {
            return (GamePallet)recordableList.GetMap(index);
        }

        /// <summary>
        /// A stored address of 0 means the slot is empty, so a null map is still added to keep the
        /// indices aligned. Otherwise the length is turned into a pallet count, for example 0x100 /
        /// 0x80 = 2.
        /// </summary>
        protected virtual GamePallet LoadPallet(UInt32 offs, UInt32 palletAddress, uint destination, uint length, int index)
        {
            GamePallet returnVal = null;

            if (palletAddress != 0)
            {
                palletAddress -= 0x400000;

                returnVal = GamePallet.GetRecordable(gameSpec, palletAddress, (int)(length / 0x80));
            }

            AddMap(returnVal, destination);
            
            return returnVal;
        }


        /// <summary>
        /// Parent and index can each be set only once. A second call throws
        /// InvalidOperationException.
        /// </summary>
        public void SetParent(RecordablePalletMap srcParent)
        {
            if (parent != null)
                throw new InvalidOperationException("Parent already set");

            parent = srcParent;
        }

        public void SetIndex(int newIndex)
        {
            if (index != -1)
                throw new InvalidOperationException("Index already set");

            index = newIndex;
        }
    }
}
