/*
 * Reads and rewrites sprite tables in the game data held by a GameSpec. SpriteMap edits the sprite
 * pointer table and axis words, either by index or through every index registered for a sprite
 * definition's address, while SpriteRegion scans an inclusive index range for slots whose pointer
 * is zero. Three Recordable types wrap tables in program space: StageSpriteDetailMap is an array
 * of 4-byte pointers to stage sprite details, StageSpriteTileMap is an array of 16-byte entries,
 * and RecordablePaletteMap is a run of equally sized palette maps. Each is obtained through a
 * GetRecordable factory that consults spec.MasterList, and each overrides AfterSetAddress to
 * rewrite related pointers once its address changes. LookupTag, ProblemIndexes and
 * SpriteSessionRef are small holders for a tagged address, a fixed index list and a named index
 * list.
 */
using System;
using System.Collections.Generic;
using ObreLor.GameData;
using ObreLor.GameData.Parameters;
using System.Linq;
using ObreLor.Records;
using ObreLor;
using ObreLor.Data;

namespace ObreLor.Sprites
{
    /// <summary>
    /// Every member reaches the sprite pointer table through
    /// spec.ParamSprite.GetSpriteAddressAddress, which turns a sprite index into the location of
    /// its 32-bit pointer; reads and writes go straight to spec.Data.
    /// </summary>
    static class SpriteMap
    {
        /// <summary>
        /// Redirects each slot registered for def: PointerIndexes maps a definition's address to
        /// the indexes that point at it, and each of those slots receives newAddress. When
        /// def.Address has no entry nothing is written, and PointerIndexes itself is left unchanged
        /// here.
        /// </summary>
        public static void UpdateSpriteDefPointer(GameSpec spec, NormalSpriteDef def, uint newAddress)
        {
            if (spec.ParamSprite.PointerIndexes.ContainsKey(def.Address))
                foreach (int i in spec.ParamSprite.PointerIndexes[def.Address])
                    spec.Data.Set32(spec.ParamSprite.GetSpriteAddressAddress(i), newAddress);
        }
        /// <summary>
        /// Writes one slot directly, whatever it held before.
        /// </summary>
        public static void UpdateSpriteDefPointer(GameSpec spec, int index, uint newAddress)
        {
            spec.Data.Set32(spec.ParamSprite.GetSpriteAddressAddress(index), newAddress);
        }
        /// <summary>
        /// Returns the raw 32-bit pointer for index; SpriteRegion counts a value of 0 as an unused
        /// slot.
        /// </summary>
        public static uint GetSpriteAddress(GameSpec spec, int index)
        {
            return spec.Data.Get32(spec.ParamSprite.GetSpriteAddressAddress(index));
        }
        /// <summary>
        /// GetAxisAddresses yields the X location first and the Y location second. The shorts are
        /// stored as their 16-bit pattern, so -2 is written as 0xFFFE.
        /// </summary>
        public static void UpdateSpriteAxis(GameSpec spec, int index, short xPos, short yPos)
        {
            uint[] addAddresses = spec.ParamSprite.GetAxisAddresses(index);
            spec.Data.Set16(addAddresses[0], (ushort)xPos);
            spec.Data.Set16(addAddresses[1], (ushort)yPos);
        }
        /// <summary>
        /// Applies the same offsets to every index registered under def.Address. Unlike the pointer
        /// overload there is no ContainsKey check, so the address must already be a key of
        /// PointerIndexes.
        /// </summary>
        public static void UpdateSpriteAxis(GameSpec spec, NormalSpriteDef def, short xPos, short yPos)
        {
            foreach (int index in spec.ParamSprite.PointerIndexes[def.Address])
                UpdateSpriteAxis(spec, index, xPos, yPos);
        }
    }
    //records an address in a map that has been commented and can be looked up
    public class LookupTag
    {
        uint realLookupAddress;
        public uint GameAddress
        {
            get
            {
                // Adds 0x400000 and halves the sum: a real address of 0x10 gives 0x400010 >> 1 =
                // 0x200008. The shift drops the low bit, so 0x11 maps to the same game address.
                return (realLookupAddress + (uint)0x400000) >> 1;
            }
        }
        string tag;
        public string Tag
        {
            get { return tag; }
        }
        public uint RealAddress
        {
            get { return realLookupAddress; }
        }
        public LookupTag(uint newRealLookupAddress, string newTag)
        {
            realLookupAddress = newRealLookupAddress;
            tag = newTag;
        }
    }
    //this structure records off indexes that cannot be parsed properly by the parser.
    public static class ProblemIndexes
    {
        public static bool IsProblemIndex(int index)
        {
            // Array.Find returns the matching element, or 0 when nothing matches, so the > 0 test
            // is true only when index is listed and positive; 0 or a negative index always reports
            // false.
            return Array.Find(Indexes, x => x == index) > 0;
        }
        public static int[] Indexes = new int[]
        {
            2525, 8898, 10188, 12192, 15055, 16651, 21403, 22659, 26111, 27408, 29003, 30335, 38163, 38366, 38615, 38730, 39246, 39451, 39694, 39723, 39735, 39779, 39787, 39799, 39823, 39835, 39847, 40071, 40228, 40359, 40383, 40551, 40950, 41434, 43511, 45543, 45746, 45896, 46093, 46263, 46317, 46369, 46503, 46631, 46759, 46887, 47015, 47143, 47271, 47399, 47527, 47655, 47783, 47911, 48039, 48167, 48290, 48413, 48471, 48615, 55423, 55503, 55663, 55855, 55919, 55999, 56063, 56127, 56303, 56383, 56479, 56543, 56671, 57055, 57119, 57224, 57503, 57679, 57711, 57839, 57887, 57970, 58063, 58143, 58207, 58287, 58319, 58351, 58447, 58479, 58775, 58807
        };

    }
    //this record specifies a range of sprite indexes that are located in the same area
    public class SpriteRegion
    {
        int start;
        public int StartIndex
        {
            get { return start; }
        }

        int end;
        public int LastIndex
        {
            get { return end; }
        }

        string tag;
        public string Tag
        {
            get { return tag; }
        }

        /// <summary>
        /// end is inclusive, and no check is made that newStart is not greater than newEnd.
        /// </summary>
        public SpriteRegion(int newStart, int newEnd, string newTag)
        {
            start = newStart;
            end = newEnd;
            tag = newTag;
        }

        /// <summary>
        /// Lists every index from start to end inclusive, e.g. a region of 10 to 13 gives 10, 11,
        /// 12, 13; an inverted range gives an empty array.
        /// </summary>
        public int[] GetIndexes()
        {
            List<int> res = new List<int>();
            for (int i = start; i <= end; ++i)
                res.Add(i);
            return res.ToArray();
        }

        /// <summary>
        /// Scans upward from start and returns the first index whose sprite pointer is 0, or -1
        /// when every slot in the range is taken, so callers must test for -1 before using the
        /// result.
        /// </summary>
        public int GetFirstUnusedIndex(GameSpec spec)
        {
            for (int i = start; i <= end; ++i)
                if (spec.Data.Get32(spec.ParamSprite.GetSpriteAddressAddress(i)) == 0)
                    return i;
            return -1;
        }

        /// <summary>
        /// Uses the same zero-pointer test as GetFirstUnusedIndex, so a count above 0 means that
        /// method will not return -1.
        /// </summary>
        public int GetAvailIndexCount(GameSpec spec)
        {
            int res = 0;

            for (int i = start; i <= end; ++i)
                if (SpriteMap.GetSpriteAddress(spec, i) == 0)
                    ++res;

            return res;
        }
    }
    //used for comparing sprites between two games.
    public class SpriteSessionRef
    {
        string name;
        public string Name
        {
            get { return name; }
        }

        List<int> indexes = new List<int>();
        /// <summary>
        /// Returns a copy, so editing the array leaves the ref unchanged; AddIndex, AddRange and
        /// RemoveAtPosition are the ways to change it.
        /// </summary>
        public int[] Indexes
        {
            get { return indexes.ToArray(); }
        }


        public SpriteSessionRef(string newName)
        {
            name = newName;
        }

        /// <summary>
        /// Duplicates are kept; the list is neither sorted nor checked.
        /// </summary>
        public void AddIndex(int newIndex)
        {
            indexes.Add(newIndex);
        }

        public void AddRange(int[] range)
        {
            indexes.AddRange(range);
        }

        /// <summary>
        /// pos is a position in the list, not an index value, and an out-of-range pos makes
        /// List.RemoveAt throw ArgumentOutOfRangeException.
        /// </summary>
        public void RemoveAtPosition(int pos)
        {
            indexes.RemoveAt(pos);
        }
    }
    //the two sprite map records used for DKC1, 2, and 3. Map a masterlist of sprites to stages
    public class StageSpriteDetailMap : Recordable
    {
        /// <summary>
        /// Holds one detail record per pointer slot, in slot order; it is built with UpdatePointer
        /// as a callback that takes a slot index.
        /// </summary>
        MappedRecordableList recordableList;
        public MappedRecordableList RecordableList
        {
            get { return recordableList; }
        }
        int count;
        protected override RecordSpaceGroup spaceGroup
        {
            get { return gameSpec.RecordMaster.ProgramSpace; }
        }

        public override int SizeInBytes
        {
            // Each slot is one 32-bit pointer, so 12 slots occupy 48 bytes.
            get { return count * 4; }
        }
        public override bool MaintainData
        {
            get { return true; }
        }

        public StageSpriteDetailMap(GameSpec spec, uint address, int count)
            : base(spec, address, true)
        {
            // count is stored before LoadAllStageSprites runs because the load loop and
            // SizeInBytes both read it.
            this.count = count;
            LoadAllStageSprites();
        }

        /// <summary>
        /// Constructs a map only when MasterList has nothing at address, running InitializeRecord
        /// only while CreatingBaseRecords is set; either way it returns what MasterList holds
        /// there, cast to this type.
        /// </summary>
        public static StageSpriteDetailMap GetRecordable(GameSpec spec, uint address, int count)
        {
            if (!spec.MasterList.Contains(address))
            {
                StageSpriteDetailMap srl = new StageSpriteDetailMap(spec, address, count);
                if (spec.CreatingBaseRecords)
                    srl.InitializeRecord();
            }
            return (StageSpriteDetailMap)spec.MasterList.GetRecordable(address);
        }

        void LoadAllStageSprites()
        {
            recordableList = new MappedRecordableList(gameSpec, UpdatePointer);
            for (int i = 0; i < count; ++i)
            {
                // The pointer read from slot i is also the key for the length and pointer lookups
                // below.
                uint stageSpriteDetailAddress = gameSpec.Data.Get32(address, i * 4);

                ParamStageSprite param = gameSpec.ParamStageSprite;

                // 0x4400 is the length used when StageDataLengths has no entry for this detail.
                int dataLen = 0x4400;
                if (param.StageDataLengths.ContainsKey(stageSpriteDetailAddress))
                {
                    dataLen = param.StageDataLengths[stageSpriteDetailAddress];
                }

                // Stays null when EachStageDetailPointers has no entry for this detail, and is
                // passed on as null.
                uint[] numPointers = null;
                if (param.EachStageDetailPointers.ContainsKey(stageSpriteDetailAddress))
                {
                    numPointers = param.EachStageDetailPointers[stageSpriteDetailAddress];
                }

                // Platform and surface counts are looked up by slot index i, while data length and
                // pointers are keyed by the detail's address.
                recordableList.AddMap(StageSpriteDetailSF.GetRecordable(gameSpec, stageSpriteDetailAddress,
                    param.GetPlatformCount(i), param.GetSurfacePerPlatform(i), dataLen, numPointers));
            }
        }

        /// <summary>
        /// Both parameters are ignored; every slot is rewritten from the current list.
        /// </summary>
        void UpdateAddressList(GameSpec spec, Recordable recordable)
        {
            for (int i = 0; i < count; ++i)
                UpdatePointer(i);
        }

        void UpdatePointer(int index)
        {
            // Slot index sits at address + index * 4, so index 3 is written at address + 12.
            gameSpec.Data.Set32((uint)(address + (index * 4)), recordableList.GetMap(index).Address);
        }

        public void SetSpriteDetail(int index, StageSpriteDetail detail)
        {
            recordableList.ReplaceMap(index, detail);
            // All slots are rewritten after the replacement, not only the one at index.
            UpdateAddressList(null, null);
        }

        public StageSpriteDetail GetStageSpriteDetail(int index)
        {
            return (StageSpriteDetail)recordableList.GetMap(index);
        }

        protected override void AfterSetAddress()
        {
            base.AfterSetAddress();
            // Hands the table's address, offset 0 and the StageDetailPointers list to
            // ChangePointers once the base has applied the new address.
            gameSpec.Data.ChangePointers(address, 0, gameSpec.ParamStageSprite.StageDetailPointers);
        }
    }
    //this is the second sprite map record, used Dkc1, 2, and 3
    public class StageSpriteTileMap : Recordable
    {
        List<StageSpriteDef> stageSpriteDefs;

        int count;

        public override int SizeInBytes
        {
            // Each entry is four 32-bit words, laid out as in UpdateAddress.
            get { return count * 16; }
        }
        public override bool MaintainData
        {
            get { return true; }
        }
        protected override RecordSpaceGroup spaceGroup
        {
            get { return gameSpec.RecordMaster.ProgramSpace; }
        }

        public StageSpriteTileMap(GameSpec spec, uint address, int count)
            : base(spec, address, true)
        {
            this.count = count;

            stageSpriteDefs = new List<StageSpriteDef>();
            LoadAllData();
        }

        public static StageSpriteTileMap GetRecordable(GameSpec spec, uint address, int count)
        {
            if (!spec.MasterList.Contains(address))
            {
                StageSpriteTileMap srl = new StageSpriteTileMap(spec, address, count);
                if (spec.CreatingBaseRecords)
                    srl.InitializeRecord();
            }
            return (StageSpriteTileMap)spec.MasterList.GetRecordable(address);
        }
        public void SetStageSpriteDef(int index, StageSpriteDef newDef)
        {
            // The new def is reparented and given the slot index before it is stored, and then its
            // four words are written to the data at once.
            newDef.SetParent(this);
            newDef.Index = index;
            stageSpriteDefs[index] = newDef;
            UpdateAddress(index);
        }

        void LoadAllData()
        {
            for (int i = 0; i < count; ++i)
            {
                uint lookupAddress = gameSpec.Data.Get32(address, i * 16);
                // Each def is built over its own 16-byte entry at address + i * 16 and carries
                // index i.
                stageSpriteDefs.Add(new StageSpriteDef(gameSpec, this, address + (uint)(i * 16), i, false));
            }
        }

        /// <summary>
        /// Writes entry index as lookup address at +0, length at +4, data address at +8 and the
        /// Unknown word at +12; entry 2 starts at address + 32.
        /// </summary>
        public void UpdateAddress(int index)
        {
            gameSpec.Data.Set32((uint)(address + (index * 16)), stageSpriteDefs[index].LookupAddress);
            gameSpec.Data.Set32((uint)(address + (index * 16) + 4), stageSpriteDefs[index].Length);
            gameSpec.Data.Set32((uint)(address + (index * 16) + 8), stageSpriteDefs[index].DataAddress);
            gameSpec.Data.Set32((uint)(address + (index * 16) + 12), stageSpriteDefs[index].Unknown);
        }

        /// <summary>
        /// Rewrites every entry; spec is not used.
        /// </summary>
        void UpdateAddressList(GameSpec spec)
        {
            for (int i = 0; i < count; ++i)
                UpdateAddress(i);
        }

        public StageSpriteDef GetStageSpriteDef(int index)
        {

            return stageSpriteDefs[index];
        }


        protected override void AfterSetAddress()
        {
            base.AfterSetAddress();
            gameSpec.Data.ChangePointers(address, 0, gameSpec.ParamStageSprite.StageTileDetailPoniters);
        }
    }
    //Used for containing Sf and Jj palette maps
    public class RecordablePaletteMap : Recordable
    {
        List<PaletteMap> paletteMaps;
        public List<PaletteMap> PaletteMaps
        {
            get { return paletteMaps; }
        }

        Type mapType;
        /// <summary>
        /// Byte size of one palette entry, chosen from mapType by SetProperIndexSize; SizeInBytes
        /// and mapSize both depend on it.
        /// </summary>
        int properIndexSize;
        uint[] pointers;
        /// <summary>
        /// Byte distance between consecutive maps, used by GetMapOffset.
        /// </summary>
        int mapSize;

        public override int SizeInBytes
        {
            get
            {
                // Sums each map's palette count times the entry size, so with a 2-byte entry three
                // maps of 4 palettes give 24 bytes.
                int res = 0;
                paletteMaps.ForEach(x => res += (x.GetMapCount() * properIndexSize));
                return res;
            }
        }
        public override bool MaintainData
        {
            get { return false; }
        }
        protected override RecordSpaceGroup spaceGroup
        {
            get { return gameSpec.RecordMaster.ProgramSpace; }
        }

        public RecordablePaletteMap(GameSpec spec, uint address, int mapCount, int palettesPerMap, uint[] pointers, Type newMapType, bool finalize = true)
            : base(spec, address, finalize)
        {
            this.pointers = pointers;
            paletteMaps = new List<PaletteMap>();
            mapType = newMapType;
            // Must run before mapSize is computed, since mapSize uses properIndexSize; a type
            // other than the two supported ones throws here.
            SetProperIndexSize();
            // Map stride is the entry size per palette. GetMapOffset depends on it.
            mapSize = palettesPerMap * properIndexSize;
            for (int i = 0; i < mapCount; ++i)
                paletteMaps.Add((PaletteMap)Activator.CreateInstance(mapType, spec, this, i, palettesPerMap));
        }
        /// <summary>
        /// Adopts existing maps instead of creating them. The array must be non-null and non-empty,
        /// and every map must report the same palette count as the first, otherwise
        /// ArgumentException is thrown.
        /// </summary>
        public RecordablePaletteMap(GameSpec spec, uint address, PaletteMap[] srcPaletteMaps, uint[] pointers, Type newMapType, bool finalize = true)
            : base(spec, address, finalize)
        {
            this.pointers = pointers;
            
            if (srcPaletteMaps == null)
                throw new ArgumentException("srcPaletteMaps cannot be null");
            if (srcPaletteMaps.Length == 0)
                throw new ArgumentException("srcPaletteMaps cannot be empty");

            mapType = newMapType;
            SetProperIndexSize();

            int paletteCount = srcPaletteMaps[0].GetMapCount();
            mapSize = properIndexSize * paletteCount;

            paletteMaps = new List<PaletteMap>();
            paletteMaps.AddRange(srcPaletteMaps);
            paletteMaps.ForEach(x =>
                {
                    if (x.GetMapCount() != paletteCount)
                        throw new ArgumentException("Palette counts within srcPaletteMaps do not match");
                });
            // Reparenting runs only after every count has passed the check, so a rejected array
            // leaves no map pointing at this record.
            paletteMaps.ForEach(x => x.SetParent(this));
        }

        /// <summary>
        /// Same lookup-or-construct pattern as the other factories; mapCount, palettesPerMap and
        /// newMapType only matter when no record exists yet at address.
        /// </summary>
        public static RecordablePaletteMap GetRecordable(GameSpec spec, uint address, int mapCount, int palettesPerMap, uint[] pointers, Type newMapType)
        {
            if (!spec.MasterList.Contains(address))
            {
                RecordablePaletteMap srl = new RecordablePaletteMap(spec, address, mapCount, palettesPerMap, pointers, newMapType);
                if (spec.CreatingBaseRecords)
                    srl.InitializeRecord();
            }
            return (RecordablePaletteMap)spec.MasterList.GetRecordable(address);
        }

        void SetProperIndexSize()
        {
            if (mapType == typeof(PaletteMapSF))
                properIndexSize = PaletteMapSF.IndexSize;
            else if (mapType == typeof(PaletteMapJJ))
                properIndexSize = PaletteMapJJ.IndexSize;
            else
                throw new Exception("Map Type not supported");
        }
        public void SetPalette(int mapIndex, int paletteIndex, GamePalette palette)
        {
            paletteMaps[mapIndex].SetPalette(paletteIndex, palette);
            // UpdatePaletteInfo follows SetPalette so the stored info for that palette matches the
            // palette just set.
            paletteMaps[mapIndex].UpdatePaletteInfo(paletteIndex);
        }

        protected override void AfterSetAddress()
        {
            base.AfterSetAddress();
            // Each map refreshes its offsets and rewrites all its palette info before the external
            // pointers are set to the new address.
            paletteMaps.ForEach(x => { x.RefreshOffsets(); x.UpdatePaletteInfoAll(); });
            UpdatePointers();
        }
        public uint GetMapOffset(int index)
        {
            // Map index starts mapSize * index bytes past address; with 8 palettes of 2-byte
            // entries, map 3 starts at address + 48.
            return (uint)(mapSize * index) + address;
        }
        /// <summary>
        /// Writes this record's address into each listed pointer location; an empty array writes
        /// nothing.
        /// </summary>
        void UpdatePointers()
        {
            for (int i = 0; i < pointers.Length; ++i)
                gameSpec.Data.Set32(pointers[i], address);
        }

    }
}
