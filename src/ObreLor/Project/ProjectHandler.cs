/*
 * Saves and loads projects as a small header file plus ROM data kept in a "roms" directory.
 * SaveProject writes the header, which holds a game-type index, the project name and a ROM-type
 * value, and then saves the combined ROM data and the guide data. LoadProject reads the header
 * back and creates a GameSpec of the stored type. It then ties the spec to the project directory,
 * loads ROM and guide data, initialises and loads the spec, and marks it as a project. The two
 * index mappings define the stored game-type values and must stay inverse to each other.
 */
using System.IO;
using System;
using ObreLor.GameData;
using ObreLor.Resource;


namespace ObreLor.Project
{
    public static class ProjectHandler
    {
        

        /// <summary>
        /// Saves a project based on the original GameSpec pointer
        /// </summary>
        /// <param name="srcSpec"></param>
        public static void SaveProject(GameSpec srcSpec)
        {
            using (var binWriter = srcSpec.ActiveResource.GetBaseWriter(srcSpec.ProjectName + ".tc"))
            {
                // The header order, an int then a length-prefixed string then an int, must match
                // the ReadInt32, ReadString, ReadInt32 sequence in LoadProject.
                binWriter.Write(GetIndexFromGameType(srcSpec.Type));
                binWriter.Write(srcSpec.ProjectName);
                // A 0 here is read back as RomType.COMBINED, which matches the combined ROM data
                // saved next.
                binWriter.Write(0);
            }

            srcSpec.Data.SaveRomData(srcSpec.ActiveResource.GetDir("roms", true), RomType.COMBINED, true);
            srcSpec.GuideMaster.Save();
        }

        public static void SetActiveResource(GameSpec srcSpec, string projectDir)
        {
            string romDir = projectDir;

            // The given directory becomes the resource root, and later lookups such as the "roms"
            // directory resolve through this resource.
            srcSpec.ActiveResource = new GameResource(romDir, "", srcSpec.RomName);
        }

        public static GameSpec LoadProject(string path)
        {
            // The reader is closed by hand once the header is read; the using declaration also
            // closes it when an unknown game-type index throws.
            using var binReader = new BinaryReader(File.Open(path, FileMode.Open));
            GameType readType = GetGameTypeFromIndex(binReader.ReadInt32());
            string projectName = binReader.ReadString();
            // Values other than 0 and 1 leave romType as NONE, which is passed on unchanged.
            int romTypeValue = binReader.ReadInt32();
            RomType romType = RomType.NONE;
            switch (romTypeValue)
            {
                case 0:
                    romType = RomType.COMBINED;
                    break;
                case 1:
                    romType = RomType.SEPARATED;
                    break;
                default:
                    break;
            }

            binReader.Close();

            var srcSpec = GameSpec.CreateFromType(readType, ProjectType.Project);
            srcSpec.ProjectName = projectName;
            // The directory of the header file becomes the project directory for the load.
            srcSpec.LoadedPath = Path.GetDirectoryName(path);
            LoadProject(srcSpec, srcSpec.LoadedPath, romType, readType);
            
            return srcSpec;
        }

        public static bool LoadProject(GameSpec srcSpec, string directory, RomType romType, GameType foundType = GameType.None)
        {
            //Intentionally avoiding override rom checks
            // -> Checks need to be done before calling

            if (srcSpec.LoadedRomType != RomType.NONE)
                throw new ProjectException(ProjectError.RomAlreadyLoaded);

            // A spec that already holds ROM data throws before this point, and leaving foundType
            // at its default of None always throws here.
            if (foundType == GameType.None)
                throw new InvalidOperationException("Unkown Game type on Project, or Game Type not retrieved");


            SetActiveResource(srcSpec, directory);

            string romDir = srcSpec.ActiveResource.GetDir("roms", false);

            // ROM data loads first, then guide data, then InitRomData and Load run. LoadedRomType
            // becomes PROJECT only after all of them return.
            srcSpec.Data.LoadRomData(romDir, romType);

            srcSpec.LoadGuideData();

            srcSpec.Data.InitRomData();

            srcSpec.Load();

            srcSpec.LoadedRomType = RomType.PROJECT;

            return true; //For now, no failcases
        }

        /// <summary>
        /// These indices are written to the project file. A new game type needs a matching case
        /// here and in GetGameTypeFromIndex, or saving and loading throw InvalidGameType.
        /// </summary>
        private static int GetIndexFromGameType(GameType srcType)
        {
            switch (srcType)
            {
                case GameType.GameNG:
                    return 0;
                case GameType.Game2I:
                    return 1;
                case GameType.Game3S:
                    return 2;
                case GameType.GameJJBA:
                    return 3;
                default:
                    throw new ProjectException(ProjectError.InvalidGameType);
            }
        }

        private static GameType GetGameTypeFromIndex(int srcIndex)
        {
            switch (srcIndex)
            {
                case 0:
                    return GameType.GameNG;
                case 1:
                    return GameType.Game2I;
                case 2:
                    return GameType.Game3S;
                case 3:
                    return GameType.GameJJBA;
                default:
                    throw new ProjectException(ProjectError.InvalidGameType);
            }
        }
    }
}
