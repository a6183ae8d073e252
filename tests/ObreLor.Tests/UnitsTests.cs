using System;
using System.Collections.Generic;
using System.IO;
using ObreLor.GameData;
using ObreLor.Project;
using ObreLor.Sprites;
using ObreLor.UnitData;
using ObreLor.User;
using Xunit;

namespace ObreLor.Tests
{
    [Collection("Globals")]
    public class UnitsTests : IDisposable
    {
        private readonly List<string> folders = new List<string>();

        public void Dispose()
        {
            foreach (string dir in folders)
                Directory.Delete(dir, true);
        }

        #region JoJo

        // Per unit u, at JojoActions(u): A1 = Motion12 + x01 jump to J; A2 = Motion12 + x0E whose
        // nested group holds N; N and J are one ending Motion12 each.
        private static uint JojoActions(int u) { return 0x06810000 + (uint)(u * 0x100); }
        private static uint A1(int u) { return JojoActions(u); }
        private static uint A2(int u) { return JojoActions(u) + 0x20; }
        private static uint N(int u) { return JojoActions(u) + 0x40; }
        internal static uint J(int u) { return JojoActions(u) + 0x60; }
        private const uint VsPalettes = 0x00210000;

        /// <summary>
        /// The sprites builder plus the unit tables of UnitSpecJJBA: units 0 and 1 hold the actions
        /// above in their first group, every other unit two empty groups.
        /// </summary>
        internal static JojoRom BuildJojo()
        {
            JojoRom jojo = new JojoRom();
            SyntheticRom rom = jojo.Rom;
            UnitSpecJJBA unitSpec = (UnitSpecJJBA)rom.Spec.UnitSpecJJ;

            for (int u = 0; u < unitSpec.TotalUnitCount; u++)
            {
                uint[] groups = unitSpec.ActionAddresses[u];
                rom.Set16(groups[0] - 2, (ushort)(u < 2 ? 1 : 0));
                rom.Set16(groups[1] - 2, 0);
                rom.Set32(0x06801A00 + (uint)(u * 4), 0x00300000 + (uint)(u * 0x800));
                rom.Set32(0x06801A80 + (uint)(u * 4), 0x00320000 + (uint)(u * 0x800));
                // Throw client lists: every unit points at one list holding only the terminator.
                rom.Set32(unitSpec.ThrowClientActionOffsets + (uint)(u * 4), 0x06801C00);
                rom.Set32(0x06801C00 + (uint)(u * 4), 0x06801C80);
            }
            rom.Set32(0x06801C80, 0xFFFFFFFF);

            for (int u = 0; u < 2; u++)
            {
                rom.Set32(unitSpec.ActionAddresses[u][0], A1(u));
                rom.Set32(unitSpec.ActionAddresses[u][0] + 4, A2(u));

                rom.Set8(A1(u), 0x02);
                rom.Set32(A1(u) + 4, JojoRom.Sprite0Address);
                rom.Set8(A1(u) + 0x0C, 0x01);
                rom.Set32(A1(u) + 0x10, J(u));

                rom.Set8(A2(u), 0x02);
                rom.Set8(A2(u) + 0x0C, 0x0E);
                rom.Set32(A2(u) + 0x10, N(u));

                rom.Set8(N(u), 0x02);
                rom.Set8(N(u) + 2, 0x80);
                rom.Set8(J(u), 0x02);
                rom.Set8(J(u) + 2, 0x80);
            }

            // Palette types Vs to WinningStand (table entries 1 to 4): one palette per colour.
            for (int t = 1; t < 5; t++)
            {
                rom.Set32(JojoRom.PaletteTable + (uint)(t * 8), VsPalettes + 0x400000);
                rom.Set32(JojoRom.PaletteTable + (uint)(t * 8) + 4, 5 * 0x80);
            }

            return jojo;
        }

        /// <summary>
        /// The program's own load. A ROM that is not the base ROM takes its nested actions from the
        /// nested action guide, given here as a saved guide would hold it (null = no guide).
        /// </summary>
        internal GameJJBA LoadJojo(JojoRom jojo, Dictionary<int, List<uint>> nestedActions)
        {
            string dir = jojo.Rom.WriteCombined();
            folders.Add(dir);
            GameJJBA spec = (GameJJBA)jojo.Rom.Spec;
            Core.LoadRom(spec, RomType.COMBINED, dir);
            spec.LoadGuideData();
            ((GuideNestedAction)spec.GuideMaster.GetGuide("GuideNestedAction")).NestedActionMap = nestedActions;
            spec.Load();
            return spec;
        }

        [Fact]
        public void JojoUnitsLoadTheirActionsNodesNestedActionsAndPalettes()
        {
            var nested = new Dictionary<int, List<uint>>();
            for (int u = 0; u < 26; u++)
                nested[u] = new List<uint>();
            nested[0].Add(J(0));
            nested[1].Add(J(1));

            GameJJBA spec = LoadJojo(BuildJojo(), nested);

            Assert.Equal(26, spec.UnitSet.Count);
            for (int u = 0; u < 2; u++)
            {
                UnitJJ unit = (UnitJJ)spec.UnitSet[u];
                ActionGroup group = unit.ActionGroups[(ActionType)0];
                Assert.Equal(2, group.Count);

                UnitAction a1 = group.GetAction(0);
                Assert.Equal(A1(u), a1.Address);
                Assert.Equal(2, a1.Count);
                Assert.IsType<MotionJJ12>(a1.GetNode(0));
                Assert.Equal(J(u), ((ActionNode_x01)a1.GetNode(1)).JumpAddress);

                UnitAction a2 = group.GetAction(1);
                Assert.Equal(A2(u), a2.Address);
                Assert.IsType<ActionNode_x0E>(a2.GetNode(1));

                // The x0E's group is the unit's third group; the jump target is its nested action.
                Assert.Equal(N(u), unit.ActionGroups[(ActionType)2].GetAction(0).Address);
                Assert.Equal(new uint[] { J(u) }, unit.NestedActionPtrs);
                Assert.Equal(1, unit.GetNestedAction(0).Count);
                Assert.Null(unit.ActionGroups[(ActionType)1].GetAction(0));
            }

            // Property counts come from the base limits of each unit.
            Assert.Equal(114, spec.UnitSet[0].PropertyGroups[PropertyType.AllCollision].DataNodes.Count);
            Assert.Equal(0x00300800u, spec.UnitSet[1].PropertyGroups[PropertyType.AllCollision].Address);
            Assert.Equal(200, spec.UnitSet[1].PropertyGroups[PropertyType.AllCollision].DataNodes.Count);

            // The jump node of unit 1's first action is referenced as unit 1, group 0, action 0, node 1.
            ActionReference reference = spec.ActionNodeMap.Map[A1(1) + 0x0C][0];
            Assert.Equal(new[] { 1, 0, 0, 1 }, new[] { reference.UnitNum, reference.GroupNum, reference.ActionNum, reference.DataNum });

            // Colour 2 of the Vs type is the third of the five palettes of table entry 1.
            GamePalette vs = spec.UnitSpecJJ.MasterPaletteSet[0][UnitPaletteTypeJJ.Vs][2];
            Assert.Equal(VsPalettes + 2 * 0x80, vs.Address);
            Assert.Equal(1, vs.PaletteCount);
        }

        [Fact]
        public void AModifiedJojoRomWithoutItsNestedActionGuideDoesNotLoad()
        {
            var ex = Assert.Throws<InvalidOperationException>(() => LoadJojo(BuildJojo(), null));
            Assert.Contains("NestedActionMap", ex.Message);
        }

        #endregion

        #region 3rd Strike

        private const uint UnitTable = 0x063D7204;
        private static uint Area3S(int u) { return 0x06500000 + (uint)(u * 0x10000); }

        /// <summary>
        /// Characters 0 and 1: a NormalOperation group of two actions (header, Motion16, FunctionCall8,
        /// footer) and TweakMotion, AllCollision and AttackDetails groups. The first motion uses all
        /// collision index 400 + u and attack index 200 + u, both above the base limits.
        /// </summary>
        internal Game3S Load3S()
        {
            var spec = new Game3S(ProjectType.Game);
            var rom = new SyntheticRom(spec);
            rom.Set32(0x0608BF40, 0x06426B4C);

            for (int u = 0; u < 2; u++)
            {
                uint table = UnitTable + (uint)(u * 0x60);
                uint area = Area3S(u);
                uint group = area + 0x4000;
                rom.Set32(table + 4 * (int)ActionType.NormalOperation, group);
                rom.Set32(table + 4 * (int)PropertyType.TweakMotion, area);
                rom.Set32(table + 4 * (int)PropertyType.AllCollision, area + 0x1000);
                rom.Set32(table + 4 * (int)PropertyType.AttackDetails, area + 0x2000);

                rom.Set32(group, group + 0x100);
                rom.Set32(group + 4, group + 0x200);
                rom.Set32(group + 8, 0xFFFFFFFF);

                for (int a = 0; a < 2; a++)
                {
                    uint action = group + 0x100 * (uint)(a + 1);
                    rom.Set8(action + 4, 0x02);
                    rom.Set32(action + 4 + 8, (uint)(a == 0 ? 400 + u : 1));
                    rom.Set32(action + 4 + 12, (uint)(a == 0 ? 200 + u : 0) << 16);
                    rom.Set8(action + 20, 0x81);
                    rom.Set8(action + 21, 0x33);
                    rom.Set8(action + 28, 0xFF);
                }
            }

            string dir = rom.WriteCombined();
            folders.Add(dir);
            Core.LoadRom(spec, RomType.COMBINED, dir);
            spec.LoadGuideData();
            spec.Load();
            return spec;
        }

        [Fact]
        public void ThirdStrikeCharactersLoadTheirGroupsAndPropertiesSizedByBaseLimitsAndActions()
        {
            Game3S spec = Load3S();

            Assert.Equal(23, spec.UnitSet.Count);
            Assert.IsType<UnitCharacter>(spec.UnitSet[20]);
            Assert.IsType<UnitCar>(spec.UnitSet[22]);

            for (int u = 0; u < 2; u++)
            {
                Unit unit = spec.UnitSet[u];
                ActionGroup group = unit.ActionGroups[ActionType.NormalOperation];
                Assert.Equal(2, group.Count);
                Assert.Equal("Normal Operation", unit.GetActionGroupName(0));

                UnitAction action = group.GetAction(0);
                Assert.Equal(2, action.Count);
                MotionSF motion = (MotionSF)action.GetNode(0);
                Assert.Equal(400u + (uint)u, motion.AllCollisionIndex);
                Assert.Equal(200u + (uint)u, motion.AttackIndex);
                Assert.Equal(0x33, (int)((FunctionCall)action.GetNode(1)).FunctionCode);

                // TweakMotion keeps its base limit; all collision and attack details grow to the
                // highest index the actions use.
                Assert.Equal(Area3S(u), unit.PropertyGroups[PropertyType.TweakMotion].Address);
                Assert.Equal(u == 0 ? 113 : 244, unit.PropertyGroups[PropertyType.TweakMotion].DataNodes.Count);
                Assert.Equal(401 + u, unit.PropertyGroups[PropertyType.AllCollision].DataNodes.Count);
                Assert.Equal(201 + u, unit.PropertyGroups[PropertyType.AttackDetails].DataNodes.Count);
                Assert.Equal(401 + u, PropertyGuide.GetValue(spec, u, PropertyType.AllCollision));
                Assert.False(unit.GroupExists(PropertyType.HittableCollision));
            }
        }

        #endregion
    }
}
