/*
 * Sprite parameters for the JJ layout. The class supplies an NSpriteDefHeaderJJ header and fills
 * the inherited SpriteGroupOffsets and GroupLookupPointers lists from ROM tables, then appends two
 * fixed groups. A SpriteGroupConfig is created with each instance.
 */
using System;
using System.Collections.Generic;

using ObreLor.Sprites;
using ObreLor.Sprites.JJ;

namespace ObreLor.GameData.Parameters
{
    public class ParamSpriteJJ : ParamSprite
    {
        private SpriteGroupConfig spriteGroupConfig;

        public SpriteGroupConfig SpriteGroupConfg
        {
            get { return spriteGroupConfig;  }          
        }

        public ParamSpriteJJ(GameSpec srcSpec, uint region, int max, int srcIndexSize, uint addressOffset,
            uint srcXAxisOffs, uint srcYAxisOffs, bool srcConfirmAddressCorrect, int newUnknownDataCount, bool srcUsesLookup = true) :
            base(srcSpec, region, max, srcIndexSize,
            addressOffset, srcXAxisOffs, srcYAxisOffs,srcConfirmAddressCorrect, newUnknownDataCount,srcUsesLookup)
        {
            spriteGroupConfig = new SpriteGroupConfig();
        }

        public override INSpriteDefHeader GetSpriteDefHeader()
        {
            return new NSpriteDefHeaderJJ();
        }

        //Overriding for JJBA to handle the fixed exception groups
        public override void GetSpriteGroupOffsets()
        {
            // Each pair holds a group offset (Item1) and that group's lookup pointer (Item2). They
            // fill the final group slots in list order.
            List<Tuple<uint, uint>> exceptions = new List<Tuple<uint,uint>>();

            exceptions.Add(new Tuple<uint, uint>(0x6EF3F34, 0x6EF5088));
            exceptions.Add(new Tuple<uint, uint>(0x6EF7B14, 0x6EF7F48));

            // Group i takes its offset from the 32-bit entry at SpriteGroupPtrs + i*4. Its lookup
            // pointer comes from byte i of the table at LookupBlockPtrRedir, which is scaled by 4
            // to index the 32-bit table at LookupAddresses. For example, a redirect byte of 5
            // reads LookupAddresses + 20.
            for (int i = 0; i < NumSpriteGroups - exceptions.Count; i++)
            {
                SpriteGroupOffsets.Add(spec.Data.Get32(SpriteGroupPtrs, i * 4));
                uint redirectedIndex = spec.Data.Get32(LookupAddresses, spec.Data.Get8(LookupBlockPtrRedir, i) * 4);

                // Each lookup pointer is wrapped in a one-element array to match the list's
                // element type.
                GroupLookupPointers.Add(new uint[] { redirectedIndex });
            }
            int exceptionIndex = 0;
            // Both lists are appended to and never cleared here, so a second call adds a second
            // full set of entries.
            for (int i = NumSpriteGroups - exceptions.Count; i < NumSpriteGroups; i++)
            {
                SpriteGroupOffsets.Add(exceptions[exceptionIndex].Item1);
                GroupLookupPointers.Add(new uint[] { exceptions[exceptionIndex].Item2 });
                exceptionIndex += 1;
            }
        }
    }
}
