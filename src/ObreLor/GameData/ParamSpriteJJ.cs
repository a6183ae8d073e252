/*
 * Sprite parameter set whose header type is NSpriteDefHeaderJJ and whose group offsets come partly
 * from tables in the game data and partly from two fixed pairs. GetSpriteGroupOffsets fills
 * SpriteGroupOffsets and GroupLookupPointers in step, one entry per group, so index i in both
 * lists refers to the same group. It relies on the base class having set NumSpriteGroups and the
 * table addresses before it is called.
 */
using System;
using System.Collections.Generic;
using ObreLor.Sprites;
using ObreLor.Sprites.JJ;

namespace ObreLor.GameData
{
    public class ParamSpriteJJ : ParamSprite
    {
        SpriteGroupConfig spriteGroupConfig;

        public SpriteGroupConfig SpriteGroupConfg
        {
            get { return spriteGroupConfig; }
        }

        public ParamSpriteJJ(GameSpec srcSpec, UInt32 region, int max, int srcIndexSize, UInt32 addressOffset,
            uint srcXAxisOffs ,uint srcYAxisOffs, bool srcConfirmAddressCorrect, int newUnknownDataCount,
            bool srcUsesLookup = true)
            : base(srcSpec, region, max, srcIndexSize, addressOffset,
            srcXAxisOffs, srcYAxisOffs,
            srcConfirmAddressCorrect, newUnknownDataCount, srcUsesLookup)
        {
            spriteGroupConfig = new SpriteGroupConfig();
        }

        public override INSpriteDefHeader GetSpriteDefHeader()
        {
            return new NSpriteDefHeaderJJ();
        }

        /// <summary>
        /// Appends to SpriteGroupOffsets and GroupLookupPointers without clearing them, so calling
        /// it twice doubles the entries.
        /// </summary>
        public override void GetSpriteGroupOffsets()
        {
            // Each pair is (group offset, lookup pointer) for one of the final groups, used in
            // list order.
            List<Tuple<UInt32, UInt32>> spriteOffsets = new List<Tuple<UInt32,uint>>();
            spriteOffsets.Add(new Tuple<UInt32,uint>(0x6EF3F34, 0x6EF5088));
            spriteOffsets.Add(new Tuple<uint, uint>(0x6EF7B14, 0x6EF7F48));

            // With NumSpriteGroups = 10 and two fixed pairs, groups 0 to 7 are read from the
            // tables here and groups 8 and 9 come from the pairs below.
            for (int i = 0; i < NumSpriteGroups - spriteOffsets.Count; i++)
            {
                SpriteGroupOffsets.Add(spec.Data.Get32(SpriteGroupPtrs, (UInt32)(i * 4)));
                // A byte at LookupBlockPtrRedir + i selects a 4-byte slot in the LookupAddresses
                // table. A byte of 3, for example, reads the pointer at LookupAddresses + 12.
                UInt32 lookupPtr = spec.Data.Get32(LookupAddresses, (UInt32)(spec.Data.Get8(LookupBlockPtrRedir, i) * 4));
                GroupLookupPointers.Add(new UInt32[]{lookupPtr});
            }

            int offsCount = 0;
            // Continues from the group index where the table loop stopped, so the fixed pairs fill
            // the last positions.
            for (int i = (int)NumSpriteGroups - spriteOffsets.Count; i < NumSpriteGroups; i++)
            {
                SpriteGroupOffsets.Add(spriteOffsets[offsCount].Item1);
                GroupLookupPointers.Add(new UInt32[] { spriteOffsets[offsCount].Item2 });
                offsCount++;
            }
        }

    }
}
