/*
 * Holds the layout of a sprite table and turns a sprite index into addresses. The constructor
 * fixes the region start, the stride of each entry and the offsets inside an entry. Every address
 * helper computes the entry start as region plus stride times index and then adds an offset.
 * Reading sprite groups and creating the definition header are virtual methods that throw unless a
 * subclass overrides them. A fresh group list or header comes only from a subclass.
 */
using System;
using System.Collections.Generic;

using ObreLor.Sprites;

namespace ObreLor.GameData
{
    public class ParamSprite
    {
        protected GameSpec spec;
        /// <summary>
        /// This class only creates this dictionary and the one below empty; nothing here adds
        /// entries to either.
        /// </summary>
        public Dictionary<uint, List<int>> PointerIndexes = new Dictionary<uint,List<int>>();
        public Dictionary<uint, Dictionary<long, uint>> tilesetHash = new Dictionary<uint, Dictionary<long, uint>>();
        
        public uint LookupAddresses;
        public uint SpriteGroupPtrs;

        protected List<uint> spriteGroupOffsets = new List<uint>();
        public List<uint> SpriteGroupOffsets { get { return spriteGroupOffsets; } }
        protected List<uint> groupLookupOffsets = new List<uint>();
        protected List<uint[]> groupLookupPointers = new List<uint[]>();
        public List<uint[]> GroupLookupPointers { get { return groupLookupPointers; } }


        public uint LookupBlockPtrRedir;
        public uint PaletteRedirect;
        public int NumSpriteGroups;

        private int numSpritesMax;
        private uint offsetSpriteRegion;
        private int indexSize;
        private uint offsetSpriteAddress;
        private uint xAxisOffs;
        private uint yAxisOffs;
        private bool confirmAddressCorrect;
        private int unknownDataCount;
        private bool internalLookup;

        public ushort NewSpriteStart;

        public int NumSpritesMax { get { return numSpritesMax; } }
        /// <summary>
        /// Adds the address-field offset to the entry start; for example, region 0x1000, stride
        /// 0x10, index 3 and offset 4 give 0x1034.
        /// </summary>
        public uint GetSpriteAddressAddress(int index)
        {
            return GetSpriteIndexOffset(index) + offsetSpriteAddress;
        }
        public uint GetSpriteIndexOffset(int index)
        {
            // The product is computed as int and then cast, so a negative index wraps to a large
            // uint and the sum wraps modulo 2^32.
            return offsetSpriteRegion + (uint)(indexSize * index);
        }
        public uint[] GetAxisAddresses(int index)
        {
            // Both offsets are added to the same entry start, and the X address comes first.
            return new uint[] { GetSpriteIndexOffset(index) + xAxisOffs, GetSpriteIndexOffset(index) + yAxisOffs };
        }
        public bool ConfirmAddressCorrect { get { return confirmAddressCorrect; } }
        public int UnknownDataCount { get { return unknownDataCount; } }

        public bool InternalLookup { get { return internalLookup; } }

        /// <summary>
        /// srcUsesLookup defaults to true, and only the InternalLookup property exposes it.
        /// </summary>
        public ParamSprite(GameSpec srcSpec, uint region, int max, int srcIndexSize, uint addressOffset, uint srcXAxisOffs, uint srcYAxisOffs, bool srcConfirmAddressCorrect, int newUnknownDataCount, bool srcUsesLookup = true)
        {
            spec = srcSpec;
            offsetSpriteRegion = region;
            numSpritesMax = max;
            indexSize = srcIndexSize;
            offsetSpriteAddress = addressOffset;
            xAxisOffs = srcXAxisOffs;
            yAxisOffs = srcYAxisOffs;
            confirmAddressCorrect = srcConfirmAddressCorrect;
            unknownDataCount = newUnknownDataCount;
            internalLookup = srcUsesLookup;
            // Resets the public lookup fields to zero; subclasses or object initializers must set
            // them after construction.
            LookupAddresses = 0;
            LookupBlockPtrRedir = 0;
            SpriteGroupPtrs = 0;
            NumSpriteGroups = 0;
            PaletteRedirect = 0;
        }

        /// <summary>
        /// Throws unless a subclass overrides it, so the group offset lists stay empty on this base
        /// class.
        /// </summary>
        public virtual void GetSpriteGroupOffsets()
        {
            throw new InvalidOperationException("GetSpriteGroupOffsets: Must be implemented in a sub-class");
        }

        public virtual INSpriteDefHeader GetSpriteDefHeader()
        {
            throw new InvalidOperationException("INSpriteDefHeader: Must be implemented in a sub-class");
        }

        /// <summary>
        /// Unpacks length bytes of 4-bit graphics at start into one palette index per pixel, the
        /// high nibble first.
        /// </summary>
        public byte[] GetStaticGraphicBytes(uint start, int length)
        {
            // Reads exactly length packed bytes; the output is twice as long, and a byte of 0xA7
            // becomes 0x0A followed by 0x07.
            byte[] packed = spec.Data.GetBlock(start, length);
            byte[] pixels = new byte[length * 2];
            for (int i = 0; i < length; i++)
            {
                pixels[i * 2] = (byte)(packed[i] >> 4);
                pixels[i * 2 + 1] = (byte)(packed[i] & 0x0F);
            }
            return pixels;
        }
    }
}
