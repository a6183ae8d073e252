/*
 * Tests node reading and editing on small hand-written ROMs loaded through Core.LoadRom. It covers
 * field writes that reach the ROM and survive a save, clipboard copies buffered until ApplyBuffer,
 * and the GameJJBA chain reader. It also covers relaying an action when nodes are removed or
 * inserted, and a collision group that grows on demand. Each ROM folder goes into folders for
 * Dispose to delete, and the "Globals" collection keeps these tests from running beside others
 * that set the shared game spec.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ObreLor.GameData;
using ObreLor.GameRom;
using ObreLor.GameUnit;
using ObreLor.Project;
using ObreLor.Records;
using ObreLor.UnitData;
using Xunit;

namespace ObreLor.Tests
{
    [Collection("Globals")]
    public class NodesTests : IDisposable
    {
        // A JJ chain: Motion12 (12 bytes, no end flag), x04 jump (8 bytes), then the byte at Unknown.
        private const uint Motion = 0x06300000;
        private const uint Jump = 0x0630000C;
        private const uint Unknown = 0x06300014;
        private const uint Target = 0x06300100;
        private const uint Collisions = 0x06310000;

        private readonly List<string> folders = new List<string>();

        public void Dispose()
        {
            foreach (string dir in folders)
                Directory.Delete(dir, true);
        }

        private GameJJBA LoadJojo()
        {
            var spec = new GameJJBA(ProjectType.Game);
            var rom = new SyntheticRom(spec);
            // Byte 0x02 yields a MotionJJ12 and 0x04 a jump, each with a big-endian word four
            // bytes in; 0x09 is the byte the reader rejects.
            rom.Set8(Motion, 0x02);
            rom.Set32(Motion + 4, 0x06271700);
            rom.Set8(Jump, 0x04);
            rom.Set32(Jump + 4, Target);
            rom.Set8(Unknown, 0x09);
            // Only entry 3 of the 4-byte collisions gets data, past the two-entry group the
            // collision test builds.
            rom.Set32(Collisions + 12, 0x01020304);
            string dir = rom.WriteCombined();
            folders.Add(dir);
            Core.LoadRom(spec, RomType.COMBINED, dir);
            return spec;
        }

        [Fact]
        public void SettingANodeValueWritesTheRomAndSurvivesASave()
        {
            GameJJBA spec = LoadJojo();
            var jump = new ActionNode_x04(spec, Jump, NodeType.Action_x04);
            Assert.Equal(Target, jump.JumpAddress);

            jump.JumpAddress = 0x06301234;
            // A 1-byte field takes only its own byte.
            jump.SetValue("param1", 0x1FF);

            // Get32 reads the most significant byte first: opcode 0x04, then 0x1FF cut to 0xFF,
            // then two zero bytes, giving 0x04FF0000.
            Assert.Equal(0x06301234u, spec.Data.Get32(Jump + 4));
            Assert.Equal(0x04FF0000u, spec.Data.Get32(Jump));

            string saved = SyntheticRom.NewFolder();
            folders.Add(saved);
            // SaveRom is given only game and project types, so the spec is registered globally for
            // it and cleared afterwards.
            Globals.SetGameSpec(spec);
            Core.SaveRom(GameType.GameJJBA, ProjectType.Game, RomType.COMBINED, saved, true);
            Globals.ClearGameSpec(GameType.GameJJBA, ProjectType.Game);

            var again = new GameJJBA(ProjectType.Game);
            Core.LoadRom(again, RomType.COMBINED, saved);
            Assert.Equal(0x06301234u, new ActionNode_x04(again, Jump, NodeType.Action_x04).JumpAddress);
        }

        [Fact]
        public void ClipboardCopiesHoldTheirValuesUntilApplied()
        {
            GameJJBA spec = LoadJojo();
            var jump = new ActionNode_x04(spec, Jump, NodeType.Action_x04);

            // The copy keeps its own buffer, so the ROM write on the next line leaves it still
            // holding Target.
            DataNode copy = ((DataNode[])new ClipItemDataNode(jump).GetItems())[0];
            spec.Data.Set32(Jump + 4, 0x06300200);

            Assert.IsType<ActionNode_x04>(copy);
            Assert.Equal(Target, copy.GetValue("jumpAddress"));

            // This changes only the copy's buffer; ApplyBuffer then writes it at the shared
            // address, where the original node reads it.
            copy.SetValue("jumpAddress", 0x06305555);
            Assert.Equal(0x06300200u, jump.JumpAddress);

            copy.ApplyBuffer();
            Assert.Equal(0x06305555u, jump.JumpAddress);
            Assert.Throws<ArgumentException>(() => copy.GetValue("spriteAddr"));
        }

        [Fact]
        public void TheJojoReaderStepsByNodeSizeAndRejectsAnUnknownByte()
        {
            GameJJBA spec = LoadJojo();
            var allNodes = new Dictionary<uint, DataNode>();
            var endNode = new Dictionary<uint, bool>();
            var jumps = new List<uint>();

            // Stopping after two nodes leaves the unknown byte unread.
            var chain = new ActionTemporaryJJ(spec, Motion, ref allNodes, ref endNode, ref jumps, 2);
            // The reader steps by node size, 0x06300000 + 12 = Jump, and with a limit of 2 stops
            // there, recording the jump's target in jumps.
            Assert.Equal(new uint[] { Motion, Jump }, chain.DataNodes.ConvertAll(x => x.Address).ToArray());
            Assert.IsType<MotionJJ12>(chain.DataNodes[0]);
            Assert.Equal(0x06271700u, ((MotionJJ12)chain.DataNodes[0]).SpriteAddress);
            Assert.Equal(new List<uint> { Target }, jumps);

            allNodes.Clear();
            // With 0 as the limit the reader passes the jump, reaches 0x09 at Unknown and throws,
            // naming the address and the byte in hex.
            var ex = Assert.Throws<InvalidOperationException>(
                () => new ActionTemporaryJJ(spec, Motion, ref allNodes, ref endNode, ref jumps, 0));
            Assert.Contains("06300014, 09", ex.Message);
        }

        [Fact]
        public void RemovingAndInsertingNodesRelaysTheActionInTheRom()
        {
            // SF action: header, Motion16 (sprite 0x0123), FunctionCall8 (code 0x33), footer.
            const uint action = 0x06500000;
            // 0x02 at action + 4 starts a 16-byte Motion16 and 0x81 at action + 20 an 8-byte
            // FunctionCall8, so the 0xFF footer sits at action + 28.
            var spec = new Game3S(ProjectType.Game);
            var rom = new SyntheticRom(spec);
            rom.Set8(action + 4, 0x02);
            rom.Set16(action + 6, 0x0123);
            rom.Set8(action + 20, 0x81);
            rom.Set8(action + 21, 0x33);
            rom.Set8(action + 28, 0xFF);
            string dir = rom.WriteCombined();
            folders.Add(dir);
            Core.LoadRom(spec, RomType.COMBINED, dir);
            spec.LoadGuideData();

            var unitAction = new UnitAction(spec, action, (Unit)null);
            Assert.Equal(2, unitAction.Count);
            DataNode motion = unitAction.GetNode(0).GetCopy(true);

            // Removing the 16-byte motion moves the call from action + 20 to action + 4 and the
            // footer from action + 28 to action + 12.
            Assert.Equal(1, unitAction.RemoveNodes(new[] { 0 }));
            Assert.Equal(action + 4, unitAction.GetNode(0).Address);
            Assert.Equal(0x33u, ((FunctionCall)unitAction.GetNode(0)).FunctionCode);
            Assert.Equal((byte)0xFF, spec.Data.Get8(action + 12));

            // Inserted after the 8-byte call, the motion lands at action + 12 and pushes the
            // footer back to action + 28.
            unitAction.InsertNodes(1, new[] { motion });
            Assert.Equal(action + 12, motion.Address);
            Assert.Equal((byte)0xFF, spec.Data.Get8(action + 28));

            // A new load reads the relaid nodes, as many as the guide now holds.
            var reloaded = new UnitAction(spec, action, (Unit)null, false);
            Assert.Equal(new[] { RawNodeType.FunctionCall, RawNodeType.Motion },
                Array.ConvertAll(reloaded.GetMtnFunctionNodes(), x => x.Item1));
            Assert.Equal(0x0123, ((MotionSF)reloaded.GetNode(1)).SpriteIndex);

            // Grown past its own bytes it moves into free space; with none, nothing is written.
            Assert.Throws<NotEnoughFreeSpaceException>(() => unitAction.InsertNodes(0, new[] { motion.GetCopy(true) }));
            // The failed insert writes nothing past the footer.
            Assert.Equal(0u, spec.Data.Get32(action + 32));
            // With free space registered, the same insert relocates the whole action to the start
            // of that space.
            spec.RecordMaster.ProgramSpace.CreateSpace(0x06600000, 0x06600100, false);
            unitAction.InsertNodes(0, new[] { motion.GetCopy(true) });
            Assert.Equal(0x06600000u, unitAction.Address);
        }

        [Fact]
        public void AskingForACollisionPastTheGroupReadsItAndRaisesTheNewMaximum()
        {
            GameJJBA spec = LoadJojo();
            PropertyGroup group = PropertyGroup.GetRecordable(spec, Collisions, 2, NodeType.Collision4, PropertyType.StandardCollision, null);
            var raised = new List<Tuple<PropertyType, int>>();
            group.MaxValueChangedEvent += (type, max) => raised.Add(Tuple.Create(type, max));

            // Index 3 lies past the two entries, so the group reads up to it in 4-byte steps,
            // Collisions + 3 × 4, and raises MaxValueChangedEvent once with the new count 4.
            DataNode node = group.GetNode(3);

            Assert.Equal(Collisions + 12, node.Address);
            // Of the bytes 0x01 0x02 0x03 0x04, width comes from the third.
            Assert.Equal(3u, node.GetValue("width"));
            Assert.Equal(4, group.DataNodes.Count);
            Assert.Equal(new[] { Tuple.Create(PropertyType.StandardCollision, 4) }, raised.ToArray());
            // GetRecordable hands back the same group for the same arguments.
            Assert.Same(group, PropertyGroup.GetRecordable(spec, Collisions, 2, NodeType.Collision4, PropertyType.StandardCollision, null));
        }
    }
}
