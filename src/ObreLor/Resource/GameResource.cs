/*
 * Builds file-system paths under a root directory for one game name and ROM name, can create the
 * directories, and opens binary writers on those paths. Base paths sit at dir/name, and resource
 * paths at dir/name/romName/resource, where each dot in a resource name becomes one more directory
 * level.
 */
using System;
using System.IO;

namespace ObreLor.Resource
{
    public class GameResource
    {
        private string dir, name, romName;
        private char ds = Path.DirectorySeparatorChar;

        public GameResource(string newDir, string newName, string newRomName)
        {
            this.dir = newDir;
            this.name = newName;
            this.romName = newRomName;
        }

        public string GetBasePath(string filename, bool createPath)
        {
            string strDir = Path.Combine(this.dir, name);
            if (createPath) { Directory.CreateDirectory(strDir); }
            return Path.Combine(strDir, filename);
        }

        public string GetPath(string resourceName, string filename, bool createPath)
        {
            return Path.Combine(this.GetDir(resourceName, createPath), filename);
        }

        public BinaryWriter GetWriter(string resourceName, string filename)
        {
            // FileMode.Create truncates an existing file, and GetPath creates the directory first;
            // the caller owns the writer and must dispose it.
            return new BinaryWriter(File.Open(this.GetPath(resourceName, filename, true), FileMode.Create));
        }

        public BinaryWriter GetBaseWriter(string filename)
        {
            return new BinaryWriter(File.Open(this.GetBasePath(filename, true), FileMode.Create));
        }

        public string GetBaseDir(bool createPath) 
        {
            string outputDir = Path.Combine(this.dir, this.name);
            if (createPath) { Directory.CreateDirectory(outputDir); }

            // Adds a trailing separator only when missing, so callers can append a file name by
            // plain concatenation.
            return outputDir + (!outputDir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? Path.DirectorySeparatorChar.ToString() : "");
        }

        public string GetDir(string resourceName, bool createPath)
        {
            string outputDir = "";
            // Example: resource name "a.b" gives dir/name/romName/a/b; an empty name stops at the
            // ROM folder.
            if (resourceName != "")
                outputDir = Path.Combine(this.dir, this.name, this.romName, resourceName.Replace('.', ds));
            else
                outputDir = Path.Combine(this.dir, this.name, this.romName);

            if (createPath) { Directory.CreateDirectory(outputDir); }

            return outputDir + (!outputDir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? Path.DirectorySeparatorChar.ToString() : "");
        }
    }
}
