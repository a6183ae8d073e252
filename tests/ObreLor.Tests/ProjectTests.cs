/*
 * Round-trips a project through ProjectHandler. A Project-type GameJJBA spec is built from the
 * JojoRom ROM, given edits that only a project stores, saved, and loaded again from its .tc file,
 * and each edit is compared. A second test feeds in a .tc file with an unrecognised game and
 * checks that the loader throws and releases the file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ObreLor.GameData;
using ObreLor.Project;
using ObreLor.Records;
using ObreLor.UnitData;
using ObreLor.User;
using Xunit;

namespace ObreLor.Tests
{
    public class ProjectTests
    {
        /// <summary>
        /// A project made the way File › New › Project makes it (from the JoJo test ROM), edited,
        /// saved to its .tc layout and opened again.
        /// </summary>
        [Fact]
        public void ASavedProjectOpensWithTheSameRomBytesAndGuideData()
        {
            string romDir = new JojoRom().Rom.WriteCombined();
            var spec = new GameJJBA(ProjectType.Project);
            // The ROM bytes load straight into the data, and ProjectInitialLoad is set before the
            // guide data is read.
            spec.Data.LoadRomData(romDir, RomType.COMBINED);
            spec.ProjectInitialLoad = true;
            spec.LoadGuideData();
            // Not the base ROM: the nested actions come from the guide (none), handed over as
            // GuideNestedAction.LoadData does.
            var nestedGuide = (GuideNestedAction)spec.GuideMaster.GetGuide("GuideNestedAction");
            // Every unit from 0 to TotalUnitCount - 1 gets an entry, even if it is an empty list.
            nestedGuide.NestedActionMap = new Dictionary<int, List<uint>>();
            for (int u = 0; u < spec.UnitSpec.TotalUnitCount; u++)
                nestedGuide.NestedActionMap[u] = new List<uint>();
            // Reset is hooked before Load so that it runs when the load completes.
            spec.LoadComplete += nestedGuide.Reset;
            spec.Load();
            spec.ProjectName = "roundtrip";
            string projectDir = Path.Combine(SyntheticRom.NewFolder(), "roundtrip");
            ProjectHandler.SetActiveResource(spec, projectDir);

            // Data only the project keeps: a new record, its bytes, and guide values.
            ObreLor.Records.Record added = spec.RecordMaster.ProgramSpace.CreateRecordForNewData(0x10);
            spec.Data.Set32(added.Start, 0xCAFEF00D);
            spec.ActionGuide.SetActionLength(0x06123456, 7);
            PropertyGuide.SetValue(spec, 1000, PropertyType.AllCollision, 99);
            spec.Var.Set("PurgeUnusedSpace", true);
            spec.Desc.SetTag(JojoRom.GroupAddress(0), "First Group");
            ProjectHandler.SaveProject(spec);

            // LoadProject reads the .tc file named after ProjectName inside projectDir.
            GameSpec opened = ProjectHandler.LoadProject(Path.Combine(projectDir, "roundtrip.tc"));

            Assert.Equal(GameType.GameJJBA, opened.Type);
            Assert.Equal("roundtrip", opened.ProjectName);
            Assert.Equal(RomType.PROJECT, opened.LoadedRomType);
            Assert.True(spec.ProgramData.SequenceEqual(opened.ProgramData));
            Assert.True(spec.UserData.SequenceEqual(opened.UserData));
            Assert.Equal(0xCAFEF00Du, opened.Data.Get32(added.Start));

            Assert.True(opened.RecordMaster.HasBaseData);
            // The reopened record map holds the same 0x10-byte record, and its space list matches
            // entry for entry in start, end and free space.
            Assert.Equal(0x10, opened.RecordMaster.ProgramSpace.GetSpace(added.Start, 0x10).Records.Single(x => x.Start == added.Start).Length);
            Assert.Equal(
                spec.RecordMaster.ProgramSpace.SpaceList.Select(x => x.Start + ":" + x.End + ":" + x.FreeSpace),
                opened.RecordMaster.ProgramSpace.SpaceList.Select(x => x.Start + ":" + x.End + ":" + x.FreeSpace));
            Assert.Equal(7, opened.ActionGuide.ActionLengths[0x06123456]);
            Assert.Equal(99, PropertyGuide.GetValue(opened, 1000, PropertyType.AllCollision));
            Assert.True(opened.Var.GetFlag("PurgeUnusedSpace"));
            Assert.Equal("First Group", opened.Desc.Get(JojoRom.GroupAddress(0)));
        }

        [Fact]
        public void AProjectFileOfAnUnknownGameIsRefusedAndLeftClosed()
        {
            string tc = Path.Combine(SyntheticRom.NewFolder(), "bad.tc");
            // BinaryWriter writes the int 9, the length-prefixed string "bad" and the int 0, and
            // the using block closes the file before the load.
            using (var w = new BinaryWriter(File.Create(tc)))
            {
                w.Write(9);
                w.Write("bad");
                w.Write(0);
            }

            Assert.Throws<ProjectException>(() => ProjectHandler.LoadProject(tc));
            // The file is closed again: it opens without sharing.
            File.Open(tc, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }
    }
}
