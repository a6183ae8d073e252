/*
 * Subclass of UnitSpecSF that fixes the unit layout for one game. The constructor sets 21 group
 * types and maps eleven property kinds to group indexes 10 through 20, and Initialize fills in ROM
 * offsets, counts, palette sizes, collision node types, names and redirect tables. The UnitSpec
 * base constructor calls Initialize before this constructor's body runs, so Initialize cannot rely
 * on GroupTypeCount or the property redirect. The missile is added as the single extra unit after
 * the 13 characters.
 */
using System.Collections.Generic;
using ObreLor.GameData.Spec.SF;
using ObreLor.GameRom;
using ObreLor.Sprites;
using ObreLor.UnitData;

namespace ObreLor.GameData.Spec.SF {
    public class UnitSpecNG : UnitSpecSF {
        public UnitSpecNG(GameSpec spec)
            : base(spec) {

            GroupTypeCount = 21;

            SetupDefGroupRedirect();

            // Every redirect value here must stay below GroupTypeCount; the highest, 20, is the
            // last of the 21 groups.
            propertyTypeRedirect = new Dictionary<PropertyType, int>() { 
                { PropertyType.TweakMotion, 10 },
                { PropertyType.Acceleration, 11 },
                { PropertyType.SupportGraphics, 12 },
                { PropertyType.SupportGraphicsExt, 13 }, 
                { PropertyType.ThrownOpponentSpec, 14 }, 
                { PropertyType.AllCollision, 15 }, 
                { PropertyType.HittableCollision, 16 }, 
                { PropertyType.AttackCollision, 17 }, 
                { PropertyType.ThrowableCollision, 18 }, 
                { PropertyType.BaseCollision, 19 }, 
                { PropertyType.AttackDetails, 20 }
            };
        }       

        public override void Initialize() {
            UnitOffset = 0x63D7204;
            UnitOffsetSize = 0x60;

            TotalUnitCount = 14;
            CharacterUnitCount = 13;            
            // The missile follows the 13 characters.
            MissileUnitIndex = 13;

            // This is only a starting value: once ROM data finishes loading,
            // UnitSpec.RomLoadComplete replaces it with the 32-bit value read at the single
            // address in UnitPalettePointers.
            UnitPaletteAddressOffset = 0x6426B4C;
            // The index size is twice the side size: 0x360 * 2 = 0x6C0.
            UnitPaletteIndexSize = 0x6C0;
            UnitPaletteSideSize = 0x360;
            UnitPaletteNumGroups = 6;
            PaletteIndexSize = 12;

            UnitPalettePointers = new uint[] { 0x608BF40 };
            EnemyCtrlPointerOffset = 0x601E944;

            CharColorPaletteIndexCount = 14;
            PaletteIndexSize = 12;
            AllCollisionNodeCount = 4;

            properClsnType[PropertyType.AllCollision] = NodeType.AllCollisionNG;
            properClsnType[PropertyType.HittableCollision] = NodeType.Collision20;
            properClsnType[PropertyType.ExtendedCollision] = NodeType.Collision8;
            properClsnType[PropertyType.BaseCollision] = NodeType.Collision4;
            properClsnType[PropertyType.ThrowCollision] = NodeType.Collision4;
            properClsnType[PropertyType.ThrowableCollision] = NodeType.Collision4;
            properClsnType[PropertyType.AttackCollision] = NodeType.Collision12;

            UnitNames = new string[] {
                "GILL", "ALEX", "RYU", "YUN", "DUDLEY", "NECRO",
                "HUGO", "IBUKI", "ELENA", "ORO", "YANG", "KEN", "SEAN"
            };

            MiscUnitNames = new string[] {
                "MISSILE"
            };

            // Each redirect table has 14 entries, one per unit including the missile.
            // UnitIndexRedirect is a reordering of 0 to 13, while the two address tables use 1 to
            // 14 and differ only in their last four entries.
            UnitIndexRedirect = new int[] { 3, 4, 1, 7, 2, 0, 6, 9, 5, 8, 10, 11, 12, 13 };
            CharacterAddressRedirect = new int[] { 6, 3, 5, 1, 2, 9, 7, 4, 10, 8, 12, 13, 14, 11 };

            PaletteAddressRedirect = new int[]{ 
                6, 3, 5, 1, 
                2, 9, 7, 4, 
                10, 8, 11, 12, 
                13, 14
            };

            // Ten entries: a reordering of 0 to 9 that moves 2 to position 6.
            GroupIndexesFromGameRef = new int[] {
                0, 1, 3, 4, 5, 6, 2, 7, 8, 9
            };

            // One zero-filled slot per character.
            DefaultSpriteIDs = new int[13];
        }

        protected override void SetNodeHelper() {
            nodeHelper = new NodeHelperNG();
        }

        /// <summary>
        /// The missile is built from the unit offset at MissileUnitIndex, so its index and offset
        /// follow the 13 character entries.
        /// </summary>
        protected override Unit[] GetAdditionalUnits() {
            return new Unit[] {
                new UnitMissile(spec, GetCharacterUnitOffset(MissileUnitIndex), MissileUnitIndex, MissileConfigOffset, 0)
            };
        }
    }
}
