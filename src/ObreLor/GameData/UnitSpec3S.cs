using System.Collections.Generic;
using ObreLor.GameData.Spec.SF;
using ObreLor.GameRom;
using ObreLor.UnitData;

namespace ObreLor.GameData {
    /// <summary>
    /// Unit tables of 3rd Strike: 21 characters, then the missile and the car. The table layout
    /// follows New Generation's, with one slot per group type; the addresses are New
    /// Generation's too, as this game's own are not in the source.
    /// </summary>
    public class UnitSpec3S : UnitSpecSF {
        public UnitSpec3S(GameSpec spec)
            : base(spec) {

            // Slots 0 to 9 hold the action groups and slots 10 to 23 the property groups, each
            // property type at the slot of its own value.
            GroupTypeCount = 24;

            SetupDefGroupRedirect();
        }

        public override void Initialize() {
            UnitOffset = 0x63D7204;
            UnitOffsetSize = 0x60;

            // One unit for each entry of the base property limits (UnitPropertyMax3S).
            TotalUnitCount = 23;
            CharacterUnitCount = 21;
            MissileUnitIndex = 21;
            CarUnitIndex = 22;

            // This is the starting value only; RomLoadComplete replaces it with the value read
            // through UnitPalettePointers[0].
            UnitPaletteAddressOffset = 0x6426B4C;
            UnitPaletteIndexSize = 0x6C0;
            UnitPaletteSideSize = 0x360;
            UnitPaletteNumGroups = 6;
            PaletteIndexSize = 12;

            UnitPalettePointers = new uint[] { 0x608BF40 };
            EnemyCtrlPointerOffset = 0x601E944;

            CharColorPaletteIndexCount = 12;
            AllCollisionNodeCount = 4;

            properClsnType[PropertyType.AllCollision] = NodeType.AllCollision3S;
            properClsnType[PropertyType.HittableCollision] = NodeType.Collision20;
            properClsnType[PropertyType.ExtendedCollision] = NodeType.Collision8;
            properClsnType[PropertyType.BaseCollision] = NodeType.Collision4;
            properClsnType[PropertyType.ThrowCollision] = NodeType.Collision4;
            properClsnType[PropertyType.ThrowableCollision] = NodeType.Collision4;
            properClsnType[PropertyType.AttackCollision] = NodeType.Collision12;

            UnitNames = new string[] {
                "GILL", "ALEX", "RYU", "YUN", "DUDLEY", "NECRO",
                "HUGO", "IBUKI", "ELENA", "ORO", "YANG", "KEN", "SEAN",
                "URIEN", "GOUKI", "SHIN GOUKI", "CHUN-LI", "MAKOTO", "Q", "TWELVE", "REMY"
            };

            MiscUnitNames = new string[] {
                "MISSILE", "CAR"
            };

            // Units lie in index order, so every redirect is the identity; the palette redirect
            // is 1-based.
            UnitIndexRedirect = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22 };
            CharacterAddressRedirect = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22 };

            PaletteAddressRedirect = new int[] {
                1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12,
                13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23
            };

            GroupIndexesFromGameRef = new int[] {
                0, 1, 2, 3, 4, 5, 6, 7, 8, 9
            };

            DefaultSpriteIDs = new int[21];
        }

        /// <summary>
        /// The missile and the car follow the characters, bringing the total to the 23 given in
        /// TotalUnitCount.
        /// </summary>
        protected override Unit[] GetAdditionalUnits() {
            return new Unit[] {
                new UnitMissile(spec, GetCharacterUnitOffset(MissileUnitIndex), MissileUnitIndex, MissileConfigOffset, 0),
                new UnitCar(spec, GetCharacterUnitOffset(CarUnitIndex), CarUnitIndex)
            };
        }
    }
}
