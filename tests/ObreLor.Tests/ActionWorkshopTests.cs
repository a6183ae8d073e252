/*
 * Drives the action workshop forms through FormDriver, reaching their controls by name, and checks
 * the game data those forms edit. Each test loads a spec through a UnitsTests instance, sets it in
 * Globals, opens the workshop with Open and closes it through Close in a finally block. That way a
 * failed assertion still leaves no workshop open for the next test in the "Globals" collection.
 * xUnit creates the class anew for each test and calls Dispose afterwards, which disposes that
 * test's UnitsTests.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using LorleRel.Controls;
using LorleRel.Forms;
using ObreLor.Controls;
using ObreLor.Forms;
using ObreLor.Forms.Actions;
using ObreLor.Forms.Base;
using ObreLor.GameData;
using ObreLor.Project;
using ObreLor.UnitData;
using Xunit;

namespace ObreLor.Tests
{
    /// <summary>
    /// The action workshops as FormCore opens them, on the ROMs of the units tests: 3rd Strike
    /// characters 0 and 1 (a NormalOperation group of two actions: Motion16, FunctionCall8) and JoJo
    /// units 0 and 1 (group 0: A1 = Motion12 + jump, A2 = Motion12 + nested group; nested action J).
    /// </summary>
    [Collection("Globals")]
    public class ActionWorkshopTests : IDisposable
    {
        /// <summary>
        /// A fresh instance for each test, because xUnit builds a new test class per test. Dispose
        /// releases it.
        /// </summary>
        private readonly UnitsTests units = new UnitsTests();

        public void Dispose()
        {
            units.Dispose();
        }

        private Game3S Load3S()
        {
            Game3S spec = units.Load3S();
            // Every test sets the spec in Globals before it opens a workshop.
            Globals.SetGameSpec(spec);
            return spec;
        }

        /// <summary>
        /// Opens the workshop and gives it its window handles, as it has when shown inside the main
        /// window (the node list's selection and closing both need them).
        /// </summary>
        private static T Open<T>(GameType game) where T : Form
        {
            T workshop = (T)FormDriver.Open(game, GameFormType.ModifyAction);
            // Reading Control.Handle forces the window handles to be created. The value itself is
            // never used.
            IntPtr handle = workshop.Handle;
            handle = FormDriver.Get<ActionDataListBox>(workshop, "lbData").Handle;
            return workshop;
        }

        private static void Close(GameSpec spec, Form workshop)
        {
            workshop.Close();
            // The game's SpriteViewer form, taken from FormCore.LoadGameForm, is closed along with
            // the workshop.
            FormCore.LoadGameForm(spec.Type, ProjectType.Game, GameFormType.SpriteViewer).Close();
        }

        [Fact]
        public void TheSFWorkshopListsACharactersActionsAndNodesAndItsCollisionTabWritesTheMotionsIndex()
        {
            Game3S spec = Load3S();
            var workshop = Open<ActionWorkshopSF>(GameType.Game3S);
            try
            {
                // The first character's only group is selected, with its first action and node.
                var cbActionGroup = FormDriver.Get<UnitCombo>(workshop, "cbActionGroup");
                Assert.Equal("Normal Operation", cbActionGroup.Items[cbActionGroup.SelectedIndex]);
                Assert.Equal(2, FormDriver.Get<UnitCombo>(workshop, "cbAction").Items.Count);
                var lbData = FormDriver.Get<ActionDataListBox>(workshop, "lbData");
                Assert.Equal(2, lbData.Items.Count);
                Assert.Equal("Motion", lbData.Items[0].SubItems[0].Text);
                Assert.Equal("Code: 33", lbData.Items[1].SubItems[1].Text);

                MotionSF motion = (MotionSF)spec.UnitSet[0].ActionGroups[ActionType.NormalOperation].GetAction(0).GetNode(0);
                var primary = FormDriver.Get<NumericUpDown>(FormDriver.Get<TabCollision>(workshop, "pCollision"), "nudPrimaryIndex");
                // 400 is the primary collision index that the test ROM gives this motion.
                Assert.Equal(400, (int)primary.Value);

                primary.Value = 5;
                // The index is held in the low 9 bits (mask 0x1FF, 0 to 511) of the 32-bit value
                // at offset 8 of the motion node. Setting 5 must leave 5 there.
                Assert.Equal(5u, spec.Data.Get32(motion.Address, 8) & 0x1FF);
                Assert.True(FormDriver.Get<TabMotion>(workshop, "pMotion").Verification.Pending);
            }
            finally
            {
                Close(spec, workshop);
            }
        }

        [Fact]
        public void RemovingANodeWithTheToolsetShortensTheActionAndSelectsTheNextNode()
        {
            Game3S spec = Load3S();
            var workshop = Open<ActionWorkshopSF>(GameType.Game3S);
            try
            {
                UnitAction action = spec.UnitSet[0].ActionGroups[ActionType.NormalOperation].GetAction(0);
                var toolset = FormDriver.Get<ActionDataToolset>(workshop, "actionDataToolset1");

                // Remove takes the selected node 0, the Motion16. The FunctionCall moves up to
                // index 0 and the count drops from 2 to 1.
                FormDriver.Click(FormDriver.Get<ToolStripButton>(toolset, "btnRemove"));

                Assert.Equal(1, action.Count);
                Assert.IsType<FunctionCall>(action.GetNode(0));
                Assert.Single(FormDriver.Get<ActionDataListBox>(workshop, "lbData").Items);
                // The selector's active data is the same object as the new node 0, which shows
                // that the selection moved to the next node.
                Assert.Same(action.GetNode(0), FormDriver.Get<UnitSelector>(workshop, "unitSelector").ActiveData.Data);
            }
            finally
            {
                Close(spec, workshop);
            }
        }

        [Fact]
        public void TheJojoWorkshopListsAUnitsGroupActionsAndASpriteChosenInTheSelectorGoesIntoTheMotion32()
        {
            // Nested action J of unit 0 becomes one Motion32 showing sprite 0 of group 0.
            JojoRom jojo = UnitsTests.BuildJojo();
            uint j = UnitsTests.J(0);
            jojo.Rom.Set16(j, 0x0020);
            jojo.Rom.Set8(j + 2, 0x80);
            // The sprite address at offset 4 of J is the value that the end of this test expects
            // to become Sprite1Address.
            jojo.Rom.Set32(j + 4, JojoRom.Sprite0Address);

            // All 26 units get an entry. Only units 0 and 1 list a nested action, their own J.
            var nested = new Dictionary<int, List<uint>>();
            for (int u = 0; u < 26; u++)
                nested[u] = new List<uint>();
            nested[0].Add(j);
            nested[1].Add(UnitsTests.J(1));
            GameJJBA spec = units.LoadJojo(jojo, nested);
            Globals.SetGameSpec(spec);

            var workshop = Open<ActionWorkshopJJ>(GameType.GameJJBA);
            try
            {
                Assert.Equal(2, FormDriver.Get<UnitCombo>(workshop, "cbAction").Items.Count);
                var lbData = FormDriver.Get<ActionDataListBox>(workshop, "lbData");
                Assert.Equal(new[] { "Motion", "Undefined" }, new[] { lbData.Items[0].SubItems[0].Text, lbData.Items[1].SubItems[0].Text });

                // Choosing nested actions makes the unit selector show J.
                FormDriver.Get<RadioButton>(workshop, "rbNestedAction").Checked = true;
                Assert.Equal(j, FormDriver.Get<UnitSelector>(workshop, "unitSelector").ActiveData.Data.Address);

                // The selector holds the unit's sprite group; picking its second sprite rewrites the node.
                var selector = FormDriver.Get<SpriteSelector>(workshop, "spriteSelector");
                // Joins the SelectorHelper's group-loading thread, so the selector's Tiles are
                // filled before they are counted.
                FormDriver.Get<Thread>(FormDriver.Get<SelectorHelper>(workshop, "sh"), "threadGroupLoad").Join();
                Assert.Equal(2, selector.Tiles.Count);
                // Raises the tile-change event with tile index 1 and an empty string, as if the
                // second sprite had been picked.
                FormDriver.Raise(selector, "OnTileIndexChanged", 1, "");

                Assert.Equal(JojoRom.Sprite1Address, spec.Data.Get32(j, 4));
            }
            finally
            {
                Close(spec, workshop);
            }
        }

        /// <summary>
        /// Builds the unchanged Jojo ROM with the same nested-action map as above, and sets the
        /// spec in Globals.
        /// </summary>
        private GameJJBA LoadJojo()
        {
            var nested = new Dictionary<int, List<uint>>();
            for (int u = 0; u < 26; u++)
                nested[u] = new List<uint>();
            nested[0].Add(UnitsTests.J(0));
            nested[1].Add(UnitsTests.J(1));
            GameJJBA spec = units.LoadJojo(UnitsTests.BuildJojo(), nested);
            Globals.SetGameSpec(spec);
            return spec;
        }

        [Fact]
        public void MovingAJojoNodeWithTheToolsetLeavesTheMovedNodeFoundByItsReference()
        {
            GameJJBA spec = LoadJojo();
            var workshop = Open<ActionWorkshopJJ>(GameType.GameJJBA);
            try
            {
                // New copies A1's Motion12 below it, which moves A1 into free space; Move Down then
                // takes the copy below the jump as a new node.
                UnitAction action = spec.UnitSet[0].ActionGroups[(ActionType)0].GetAction(0);
                var toolset = FormDriver.Get<ActionDataToolset>(workshop, "actionDataToolset");
                FormDriver.Click(FormDriver.Get<ToolStripButton>(toolset, "btnNew"));
                FormDriver.Click(FormDriver.Get<ToolStripButton>(toolset, "btnMoveDown"));

                // After New and Move Down, the copied Motion12 sits at index 2, below A1's jump.
                var moved = action.GetNode(2);
                Assert.IsType<MotionJJ12>(moved);
                // ActionNodeMap.Map[address][0] must resolve through GetNode to the same object,
                // so the map follows the node to its new address.
                Assert.Same(moved, spec.GetNode(spec.ActionNodeMap.Map[moved.Address][0]));
            }
            finally
            {
                Close(spec, workshop);
            }
        }

        [Fact]
        public void NodesCopiedFromAClosedGameAreNotPastedIntoTheGameOpenedAgain()
        {
            LoadJojo();
            var toolset = FormDriver.Get<ActionDataToolset>(Open<ActionWorkshopJJ>(GameType.GameJJBA), "actionDataToolset");
            FormDriver.Click(FormDriver.Get<ToolStripButton>(toolset, "btnCopy"));
            // The workshop opened here is never closed through Close. Only the game is closed
            // through Core.
            Core.CloseGame(GameType.GameJJBA, ProjectType.Game);

            // New copies the selected node, A1's Motion12, as it does with nothing copied.
            GameJJBA spec = LoadJojo();
            var workshop = Open<ActionWorkshopJJ>(GameType.GameJJBA);
            try
            {
                toolset = FormDriver.Get<ActionDataToolset>(workshop, "actionDataToolset");
                FormDriver.Click(FormDriver.Get<ToolStripButton>(toolset, "btnNew"));
                // Node 1 is a copy of the selected Motion12, which shows that nothing copied from
                // the closed game was pasted.
                Assert.IsType<MotionJJ12>(spec.UnitSet[0].ActionGroups[(ActionType)0].GetAction(0).GetNode(1));
            }
            finally
            {
                Close(spec, workshop);
            }
        }
    }
}
