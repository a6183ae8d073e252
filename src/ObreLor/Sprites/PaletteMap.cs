/*
 * Keeps a table of palette entries in the game data in step with a list of GamePalette objects.
 * Each entry sits at an offset in the offsets list and holds a palette address, an optional
 * destination and a length. The palettes live in a MappedRecordableList whose change callback is
 * UpdatePaletteInfo, so the list index, the offsets index and the destinationList index must all
 * refer to the same entry. A map is built either from explicit offsets, with loading optionally
 * deferred, or from a parent RecordablePaletteMap, an index and a count, with offsets computed by
 * RefreshOffsets. Subclasses supply LoadPalettes and the entry size.
 */
using System;
using System.Collections.Generic;
using ObreLor.Data;
using ObreLor.GameData;
using ObreLor.Records;

namespace ObreLor.Sprites
{
    public abstract class PaletteMap
    {
        protected MappedRecordableList recordableList;
        protected List<uint> destinationList;
        protected int index = -1;
        protected GameSpec gameSpec;
        protected int count;

        protected List<uint> offsets = new List<uint>();

        private RecordablePaletteMap parent;

        /// <summary>
        /// Parent stays null here, so RefreshOffsets throws for maps built this way; with
        /// suspendLoad true the caller must run LoadPalettes itself.
        /// </summary>
        public PaletteMap(GameSpec spec, uint[] newOffsets, bool suspendLoad)
        {
            count = newOffsets.Length;
            Init(spec);
            offsets.AddRange(newOffsets);
            if (!suspendLoad)
                LoadPalettes();

        }

        /// <summary>
        /// The parent, count and index are set before RefreshOffsets runs because it reads all
        /// three.
        /// </summary>
        public PaletteMap(GameSpec spec, RecordablePaletteMap parent, int index, int count)
        {
            this.parent = parent;
            this.count = count;
            this.index = index;
            Init(spec);
            this.RefreshOffsets();
            LoadPalettes();
        }

        protected abstract void LoadPalettes();

        public int Count { get { return count; } }

        public uint GetDestination(int index)
        {
            return destinationList[index];
        }

        /// <summary>
        /// Lays out count entries back to back from the parent's map offset; with an entry size of
        /// 12 and a base of 0x1000, three entries get 0x1000, 0x100C and 0x1018.
        /// </summary>
        public void RefreshOffsets()   
        {
            if (parent == null)
                throw new InvalidOperationException("Parent must exist to use RefreshOffsets");

            this.offsets.Clear();
            for (int i = 0; i < count; i++)
            {
                // This uses the field index, the map's position in the parent, and not the loop
                // counter.
                this.offsets.Add(parent.GetMapOffset(index) + (uint)(localIndexSize * i));
            }


        }      
        protected abstract int localIndexSize { get; }

        protected void Init(GameSpec spec)
        {
            gameSpec = spec;
            // Passing UpdatePaletteInfo makes changes made through the list rewrite the matching
            // entry in the game data.
            recordableList = new MappedRecordableList(gameSpec, UpdatePaletteInfo);
            destinationList = new List<uint>();
        }

        public void SetPalette(int index, GamePalette palette)
        {
            recordableList.ReplaceMap(index, palette);
        }

        public GamePalette GetMap(int index)
        {
            return (GamePalette)recordableList.GetMap(index);
        }

        public int GetMapCount()
        {
            return recordableList.MapCount;
        }

        /// <summary>
        /// Both lists grow by one together, so the palette and its destination share an index.
        /// </summary>
        public void AddMap(GamePalette palette, uint destination)
        {
            
                recordableList.AddMap(palette);
                
            
            destinationList.Add(destination);
        }

        /// <summary>
        /// The index must already exist in destinationList, or the List indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void ReplaceMap(GamePalette palette, uint destination, int index)
        {
                recordableList.ReplaceMap(index, palette); 
            destinationList[index] = destination;
        }

        public void ClearMap(int index,bool update=false, bool consolidate = false)
        {
            recordableList.ClearMap(index, update, consolidate);
        }

        /// <summary>
        /// The palette address goes at offset + 0 and the length goes in the entry's last four
        /// bytes; the destination at offset + 4 is written only when the entry size differs from
        /// PaletteMapJJ.IndexSize.
        /// </summary>
        public void UpdatePaletteInfo(int paletteIndex)
        {
            GamePalette map = ((GamePalette)recordableList.GetMap(paletteIndex));
            uint offset = offsets[paletteIndex];
          
            // A null palette zeroes every field of the entry.
            if (map != null)
            {
                gameSpec.Data.Set32(offset, map.GamePaletteOffset);
                if (localIndexSize != PaletteMapJJ.IndexSize)
                    gameSpec.Data.Set32(offset + 4, destinationList[paletteIndex]);
                gameSpec.Data.Set32(offset + (uint)(localIndexSize - 4), map.Length);
            }
            else
            {
                gameSpec.Data.Set32(offset, 0);
                gameSpec.Data.Set32(offset + 4, 0);
                if (localIndexSize != PaletteMapJJ.IndexSize)
                    gameSpec.Data.Set32(offset + 8, 0);
            }
        }

        /// <summary>
        /// The offsets list must hold at least MapCount items, because each index is looked up in
        /// it.
        /// </summary>
        public void UpdatePaletteInfoAll()
        {
            for (int i = 0; i < recordableList.MapCount; i++)
            {
                UpdatePaletteInfo(i);
            }
        }

        public GamePalette GetGamePalette(int index)
        {
                return (GamePalette)recordableList.GetMap(index);
        }

        /// <summary>
        /// An address of 0 means no palette, but null is still added so that later indices stay
        /// aligned. The stored address is rebased by subtracting 0x00400000, and length / 0x80 is
        /// passed as the count, for example 0x100 gives 2 with any remainder dropped.
        /// </summary>
        protected virtual GamePalette LoadPalette(uint offs, uint paletteAddress, uint destination, uint length,int index)
        {
            GamePalette pal = null;

            if (paletteAddress != 0)
            {
                pal = GamePalette.GetRecordable(gameSpec, paletteAddress-0x00400000, (int)(length / 0x80), false);

            }

            AddMap(pal,destination);

            return pal;
        }

        /// <summary>
        /// The parent can be set only once, including a parent given to the constructor.
        /// </summary>
        public void SetParent(RecordablePaletteMap srcParent)
        {
            if (parent != null)
                throw new InvalidOperationException("Parent already set");

            parent = srcParent;
        }

        /// <summary>
        /// Works only while the index is still -1, its value when the map is built from offsets.
        /// </summary>
        public void SetIndex(int newIndex)
        {
            if (index != -1)
                throw new InvalidOperationException("Index already set");

            index = newIndex;
        }
    }
}
