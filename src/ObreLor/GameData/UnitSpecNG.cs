/*
 * Specialises UnitSpecSF for one game with fixed tables. The constructor sets the group count,
 * sets up the default group redirect and maps eleven property types to group slots. Initialize
 * fills in unit table addresses and counts, the palette layout, a collision node type per
 * property, the unit names and the index redirect arrays. Overrides supply a NodeHelperNG and
 * append one missile unit.
 */
using System.Collections.Generic;

namespace ObreLor.GameData
{
    public class UnitSpecNG : UnitSpecSF
    {
        public UnitSpecNG(GameSpec spec)
            : base(spec)
        {
            GroupTypeCount = 21;
            SetupDefGroupRedirect();
            // The slots run from 10 to 20 with no gaps, so the highest one is the last of the 21
            // slots set by GroupTypeCount.
            propertyTypeRedirect = new Dictionary<LorleRel.UnitData.PropertyType, int>() 
            { { LorleRel.UnitData.PropertyType.TweakMotion, 10 }, { LorleRel.UnitData.PropertyType.Acceleration, 11 }, 
              { LorleRel.UnitData.PropertyType.SupportGraphics, 12 },{ LorleRel.UnitData.PropertyType.SupportGraphicsExt, 13 },
              { LorleRel.UnitData.PropertyType.ThrownOpponentSpec, 14 },{ LorleRel.UnitData.PropertyType.AllCollision, 15 },
              { LorleRel.UnitData.PropertyType.HittableCollision, 16 }, { LorleRel.UnitData.PropertyType.AttackCollision, 17 },
              { LorleRel.UnitData.PropertyType.ThrowableCollision, 18 }, { LorleRel.UnitData.PropertyType.BaseCollision, 19 },
              { LorleRel.UnitData.PropertyType.AttackDetails, 20 } };
        }

        public override void Initialize()
        {
            UnitOffset = 0x63D7204;
            UnitOffsetSize = 0x60;
            // Fourteen units means thirteen characters plus the missile, which takes the last
            // index, 13.
            TotalUnitCount = 14;
            CharacterUnitCount = 13;
            MissileUnitIndex = 13;
            UnitPalletAddressOffset = 0x6426B4C;
            // Each palette index block of 0x6C0 bytes equals two sides of 0x360.
            UnitPalletIndexSize = 0x6C0;
            UnitPalletSideSize = 0x360;
            UnitPalletNumGroups = 6;
            PalletIndexSize = 12;
            UnitPalletPointers = new uint[] { 0x608BF40 };
            EnemyCtrlPointerOffset = 0x601E944;
            CharColorPalletIndexCount = 14;
            PalletIndexSize = 12;
            AllCollisionNodeCount = 4;

            // The indexer adds or replaces entries in the inherited map, so any collision type not
            // listed here keeps its value from the base class.
            properClsnType[LorleRel.UnitData.PropertyType.AllCollision] = LorleRel.GameRom.NodeType.AllCollisionNG;
            properClsnType[LorleRel.UnitData.PropertyType.HittableCollision] = LorleRel.GameRom.NodeType.Collision20;
            properClsnType[LorleRel.UnitData.PropertyType.ExtendedCollision] = LorleRel.GameRom.NodeType.Collision8;
            properClsnType[LorleRel.UnitData.PropertyType.BaseCollision] = LorleRel.GameRom.NodeType.Collision4;
            properClsnType[LorleRel.UnitData.PropertyType.ThrowCollision] = LorleRel.GameRom.NodeType.Collision4;
            properClsnType[LorleRel.UnitData.PropertyType.ThrowableCollision] = LorleRel.GameRom.NodeType.Collision4;
            properClsnType[LorleRel.UnitData.PropertyType.AttackCollision] = LorleRel.GameRom.NodeType.Collision12;

            // There are thirteen names, one per character unit; the missile is named separately.
            UnitNames = new string[] { "GILL", "ALEX", "RYU", "YUN", "DUDLEY", "NECRO", "HUGO", "IBUKI", "ELENA", "ORO", "YANG", "KEN", "SEAN" };
            MiscUnitNames = new string[] { "MISSILE" };
            // Each redirect array has fourteen entries, one per unit. UnitIndexRedirect is a
            // permutation of 0 to 13.
            UnitIndexRedirect = new int[] { 0x3, 0x4, 0x1, 0x7, 0x2, 0x0, 0x6, 0x9, 0x5, 0x8, 0xA, 0xB, 0xC, 0xD };
            // CharacterAddressRedirect and PalletAddressRedirect are permutations of 1 to 14. They
            // differ only in their last four entries.
            CharacterAddressRedirect = new int[] { 0x6, 0x3, 0x5, 0x1, 0x2, 0x9, 0x7, 0x4, 0xA, 0x8, 0xC, 0xD, 0xE, 0xB };
            PalletAddressRedirect = new int[] { 0x6, 0x3, 0x5, 0x1, 0x2, 0x9, 0x7, 0x4, 0xA, 0x8, 0xB, 0xC, 0xD, 0xE };
            GroupIndexesFromGameRef = new int[] { 0x0, 0x1, 0x3, 0x4, 0x5, 0x6, 0x2, 0x7, 0x8, 0x9 };
            // There is one default sprite ID per character, and each starts at zero.
            DefaultSpriteIDs = new int[13];
        }

        protected override void SetNodeHelper()
        {
            nodeHelper = new NodeHelperNG();
        }

        protected override LorleRel.UnitData.Unit[] GetAdditionalUnits()
        {
            // The missile's address comes from its unit index, 13. MissileConfigOffset is the
            // inherited value, because Initialize does not set it here.
            return new LorleRel.UnitData.Unit[] { new LorleRel.UnitData.UnitMissile(spec, GetCharacterUnitOffset(MissileUnitIndex), MissileUnitIndex, MissileConfigOffset, 0) };
        }
    }
}
