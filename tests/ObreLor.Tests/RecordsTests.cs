using System;
using System.Collections.Generic;
using ObreLor.Data;
using ObreLor.GameData;
using ObreLor.Project;
using ObreLor.Records;
using ObreLor.User.Supplement;
using Xunit;

namespace ObreLor.Tests
{
    /// <summary>
    /// Records of a JoJo spec with no ROM loaded: its program space holds only what a test puts
    /// there. A RecordableArray of two words at 0x06300000 is the moving data; the word at
    /// 0x06310000 points at it.
    /// </summary>
    public class RecordsTests
    {
        private static readonly byte[] Words = { 1, 2, 3, 4, 5, 6, 7, 8 };

        private static RecordableArray NewArray(GameSpec spec, uint address, uint pointer)
        {
            spec.Data.SetBlock(address, Words);
            spec.Data.Set32(pointer, address);
            var array = new RecordableArray(spec, address, 4, 2, new uint[] { pointer });
            array.InitializeRecord();
            return array;
        }

        [Fact]
        public void AGrowingRecordMovesIntoFreeSpaceAndItsPointersFollow()
        {
            var spec = new GameJJBA(ProjectType.Game);
            RecordableArray array = NewArray(spec, 0x06300000, 0x06310000);
            // An unaligned free space: records start on the next 4-byte boundary.
            spec.RecordMaster.ProgramSpace.CreateSpace(0x06400002, 0x06400100, false);
            var moves = new List<RecordableMoveParams>();
            new RecordableObserver(array, (s, p) => moves.Add(p));

            array.Resize(0x10);

            Assert.Equal(0x06400004u, array.Address);
            Assert.Equal(0x06400004u, spec.Data.Get32(0x06310000));
            Assert.Equal(Words, spec.Data.GetBlock(0x06400004, 8));
            Assert.Same(array, spec.MasterList.GetRecordable(0x06400004));
            Assert.False(spec.MasterList.Contains(0x06300000));
            Assert.Equal(0x10, array.Record.Length);
            Assert.Single(moves);
            Assert.Equal(0x06300000u, moves[0].FromAddress);
            Assert.Equal(0x06400004u, moves[0].ToAddress);

            // The bytes after it are free: it grows where it is.
            array.Resize(0x20);
            Assert.Equal(0x06400004u, array.Address);

            // No space has room: nothing moves.
            Assert.Throws<NotEnoughFreeSpaceException>(() => array.Resize(0x1000));
            Assert.Equal(0x06400004u, array.Address);
            Assert.Equal(0x06400004u, spec.Data.Get32(0x06310000));
        }

        [Fact]
        public void FreedRecordsBecomeFreeSpaceOnlyOnceTheSpaceIsConsolidated()
        {
            var spec = new GameJJBA(ProjectType.Game);
            RecordSpaceGroup program = spec.RecordMaster.ProgramSpace;
            RecordableArray first = NewArray(spec, 0x06300000, 0x06310000);
            RecordableArray second = NewArray(spec, 0x06300008, 0x06310004);
            spec.Data.Set32(0x0630000C, 0xCAFEF00D);
            program.CreateSpace(0x06500000, 0x06500100, false);
            program.CreateSpace(0x06500100, 0x06500200, false);

            // Touching spaces merge: the two records' spaces, and the two free ones.
            program.ConsolidateGroup();
            Assert.Equal(2, program.SpaceList.Count);
            Assert.Equal(0, program.SpaceList[0].FreeSpace);
            Assert.Equal(0x200, program.LargestBlockAvail);

            // The last observer leaves: the record is freed, but the gap is not usable yet.
            new RecordableObserver(first, (s, p) => { }).DisassociateBlock(false);
            Assert.False(spec.MasterList.Contains(0x06300000));
            Assert.Equal(0, program.SpaceList[0].FreeSpace);

            RecordSpaceGroup.OperationComplete(spec);

            Assert.Equal(0x06300000u, second.Address);
            Assert.Equal(0x06300000u, spec.Data.Get32(0x06310004));
            Assert.Equal(0xCAFEF00Du, spec.Data.Get32(0x06300004));
            Assert.Equal(8, program.SpaceList[0].FreeSpace);
            Assert.Equal(0x06300008u, program.SpaceList[0].GetNewRecordStart());

            // A locked space keeps its records where they are.
            RecordableArray locked = NewArray(spec, 0x06600008, 0x06310008);
            program.CreateSpace(0x06600000, 0x06600008, false);
            program.ConsolidateGroup();
            locked.Record.Parent.Lock();
            locked.Record.Parent.Consolidate();
            Assert.Equal(0x06600008u, locked.Address);
        }

        [Fact]
        public void AReferenceLabelIsKeptOnlyWhenValidAndItsListenersRunWhenItsRecordMoves()
        {
            var spec = new GameJJBA(ProjectType.Game);
            var references = (ReferenceGroup)spec.MasterList.GetSupplement("ReferenceGroup");
            RecordableArray array = NewArray(spec, 0x06300000, 0x06310000);
            spec.RecordMaster.ProgramSpace.CreateSpace(0x06400000, 0x06400100, false);

            // A label without a dot, or a pair already used, is refused and nothing is stored.
            Assert.Throws<InvalidOperationException>(() => references.Set(0x06300000, "Mod"));
            references.Set(0x06300000, "Mod.Table");
            Assert.Throws<ArgumentException>(() => references.Set(0x06310000, "Mod.Table"));
            Assert.False(references.Exists(0x06310000));

            int moved = 0;
            references.AddMoveAction("Mod.Table", () => moved++);
            array.Resize(0x10);

            Assert.Equal(0x06400000u, references.GetAddress("Mod.Table"));
            Assert.Equal(1, moved);
        }

        [Fact]
        public void AMappedListReportsMovesByTheSlotsCurrentIndexAndFreesClearedData()
        {
            var spec = new GameJJBA(ProjectType.Game);
            RecordableArray array = NewArray(spec, 0x06300000, 0x06310000);
            spec.RecordMaster.ProgramSpace.CreateSpace(0x06400000, 0x06400100, false);
            var updates = new List<int>();
            var list = new MappedRecordableList(spec, x => updates.Add(x));

            list.AddMap(null);
            list.AddMap(array);
            Assert.Equal(new uint[] { 0, 0x06300000 }, list.GetAddressList());

            // Putting the same data back keeps it alive.
            list.ReplaceMap(1, array);
            Assert.Same(array, spec.MasterList.GetRecordable(0x06300000));

            list.RemoveMap(0);
            updates.Clear();
            array.Resize(0x10);
            Assert.Equal(new List<int> { 0 }, updates);
            Assert.Equal(0x06400000u, list.GetAddress(0));

            list.ClearMap(0, true, true);
            Assert.Null(list.GetMap(0));
            Assert.False(spec.MasterList.Contains(0x06400000));
            Assert.Equal(0x100, spec.RecordMaster.ProgramSpace.GetSpace(0x06400000, 0x100).FreeSpace);
        }
    }
}
