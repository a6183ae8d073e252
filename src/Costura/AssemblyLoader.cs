/*
 * Loads assemblies embedded as manifest resources in the executing assembly when the runtime
 * cannot resolve them itself. Attach hooks ResolveAssembly to AppDomain.AssemblyResolve once. Each
 * request first checks a cache of names that have already failed, then any assembly already loaded
 * with the same name and culture, and then the resource table filled by the static constructor.
 * Resources whose names end in ".compressed" are inflated with Deflate into memory before they are
 * loaded. Failed names are remembered so repeated requests return at once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Threading;

namespace Costura
{
    internal static class AssemblyLoader
    {
        /// <summary>
        /// Guards every read and write of nullCache, because AssemblyResolve handlers can run on
        /// several threads at once.
        /// </summary>
        static object nullCacheLock = new object();
        /// <summary>
        /// Keys are full requested names (e.Name) that could not be served. Only the presence of a
        /// key matters; the value is always true.
        /// </summary>
        static Dictionary<string, bool> nullCache = new Dictionary<string, bool>();
        /// <summary>
        /// Maps a lowercase simple name, prefixed with "culture." for satellite assemblies, to the
        /// manifest resource name that holds it.
        /// </summary>
        static Dictionary<string, string> assemblyNames = new Dictionary<string, string>();
        /// <summary>
        /// Uses the same keys as assemblyNames and is looked up only after the assembly itself was
        /// found.
        /// </summary>
        static Dictionary<string, string> symbolNames = new Dictionary<string, string>();

	    /// <summary>
	    /// Fills the table before any resolve can run. Keys must be lowercase because requested
	    /// names are lowercased before lookup, and a duplicate key would make Add throw and fail
	    /// the type initializer.
	    /// </summary>
	    static AssemblyLoader()
        {
            assemblyNames.Add("costura", "costura.costura.dll.compressed");
            assemblyNames.Add("microsoft.windowsapicodepack", "costura.microsoft.windowsapicodepack.dll.compressed");
            assemblyNames.Add("microsoft.windowsapicodepack.shell", "costura.microsoft.windowsapicodepack.shell.dll.compressed");
            assemblyNames.Add("microsoft.windowsapicodepack.shellextensions", "costura.microsoft.windowsapicodepack.shellextensions.dll.compressed");
            assemblyNames.Add("newtonsoft.json", "costura.newtonsoft.json.dll.compressed");
        }

        /// <summary>
        /// A null culture becomes the empty string, so it compares equal to a neutral culture,
        /// whose Name is empty.
        /// </summary>
        static string CultureToString(System.Globalization.CultureInfo culture)
        {
            if (culture == null)
            {
                return "";
            }
            return culture.Name;
        }

        /// <summary>
        /// Returns the first loaded assembly whose simple name and culture name match, ignoring
        /// case. Version and public key are not compared, so a loaded 1.0 answers a request for
        /// 2.0. Returns null when nothing matches.
        /// </summary>
        static Assembly ReadExistingAssembly(AssemblyName name)
        {
            var currentDomain = AppDomain.CurrentDomain;
            var assemblies = currentDomain.GetAssemblies();

            foreach (var assembly in assemblies)
            {
                var assemblyName = assembly.GetName();

                if (string.Equals(assemblyName.Name, name.Name, StringComparison.InvariantCultureIgnoreCase) &&
                    string.Equals(CultureToString(assemblyName.CultureInfo), CultureToString(name.CultureInfo), StringComparison.InvariantCultureIgnoreCase))
                {
                    return assembly;
                }
            }
            return null;
        }

        /// <summary>
        /// Copies in 81920-byte chunks until Read returns 0, writing only the count actually read
        /// each time.
        /// </summary>
        private static void CopyTo(Stream source, Stream destination)
        {
            Contract.Requires(source != null);
            Contract.Requires(destination != null);

            byte[] array = new byte[81920];
            int count;
            while ((count = source.Read(array, 0, array.Length)) != 0)
            {
                destination.Write(array, 0, count);
            }
        }

        /// <summary>
        /// For ".compressed" names, the whole resource is inflated into a MemoryStream rewound to
        /// 0, so callers can use Length. The resource and Deflate streams are disposed here, but
        /// the returned stream is not. Other names return the raw resource stream.
        /// </summary>
        static Stream LoadStream(string fullName)
        {
            var executingAssembly = Assembly.GetExecutingAssembly();

            if (fullName.EndsWith(".compressed"))
            {
                using (var stream = executingAssembly.GetManifestResourceStream(fullName))
                using (var compressStream = new DeflateStream(stream, CompressionMode.Decompress))
                {
                    var memStream = new MemoryStream();
                    CopyTo(compressStream, memStream);
                    memStream.Position = 0;
                    return memStream;
                }
            }

            return executingAssembly.GetManifestResourceStream(fullName);
        }

        /// <summary>
        /// Returns null when the name has no table entry, which callers read as "not embedded".
        /// </summary>
        static Stream LoadStream(Dictionary<string, string> resourceNames, string name)
        {
            string resourceName;
            if (resourceNames.TryGetValue(name, out resourceName))
            {
                return LoadStream(resourceName);
            }
            return null;
        }

        static byte[] ReadStream(Stream stream)
        {
            // The buffer is sized from stream.Length, so the stream must support Length, as the
            // MemoryStream from LoadStream does.
            var buffer = new byte[stream.Length];
            stream.Read(buffer, 0, buffer.Length);
            return buffer;
        }

        static Assembly ReadFromEmbeddedResources(Dictionary<string, string> assemblyNames, Dictionary<string, string> symbolNames, AssemblyName requestedAssemblyName)
        {
            Contract.Requires(requestedAssemblyName != null);
            Contract.Requires(assemblyNames != null);
            Contract.Requires(symbolNames != null);

            var assemblyRawBytes = new byte[] { };
            var pdbRawBytes = new byte[] { };
            
            // Example: "Foo.Resources" with culture "fr-FR" becomes the key "fr-FR.foo.resources".
            // The culture part keeps its case.
            var assemblyName = requestedAssemblyName.Name.ToLowerInvariant();
            if (requestedAssemblyName.CultureInfo != null && !string.IsNullOrEmpty(requestedAssemblyName.CultureInfo.Name))
            {
                assemblyName = requestedAssemblyName.CultureInfo.Name + "." + assemblyName;
            }

            using (var assemblyStream = LoadStream(assemblyNames, assemblyName))
            {
                // A missing resource ends the lookup with null, and no symbols are read.
                if (assemblyStream == null) return null;
                assemblyRawBytes = ReadStream(assemblyStream);
            }

            using (var pdbStream = LoadStream(symbolNames, assemblyName))
            {
                if (pdbStream != null)
                {
                    pdbRawBytes = ReadStream(pdbStream);
                    // Symbols are loaded together with the assembly only when a symbol resource
                    // exists for the same key.
                    return Assembly.Load(assemblyRawBytes, pdbRawBytes);
                }
            }
            return Assembly.Load(assemblyRawBytes);
        }

        public static Assembly ResolveAssembly(object sender, ResolveEventArgs e)
        {
            Contract.Requires(sender != null);
            Contract.Requires(e != null);

            lock (AssemblyLoader.nullCacheLock)
            {
                // Names that failed before return null without parsing or scanning again.
                if (AssemblyLoader.nullCache.ContainsKey(e.Name)) return null;
            }

            var requestedAssemblyName = new AssemblyName(e.Name);

            // Returning an already loaded assembly avoids loading a second copy of the same one.
            var existingAssembly = ReadExistingAssembly(requestedAssemblyName);
            if (existingAssembly != null) return existingAssembly;

            var loaded = ReadFromEmbeddedResources(AssemblyLoader.assemblyNames, AssemblyLoader.symbolNames, requestedAssemblyName);

            if (loaded == null)
            {
                // The failure is cached before the retargetable fallback, so the fallback is tried
                // at most once per name.
                lock (AssemblyLoader.nullCacheLock) AssemblyLoader.nullCache[e.Name] = true;
                if ((requestedAssemblyName.Flags & AssemblyNameFlags.Retargetable) != 0) return Assembly.Load(requestedAssemblyName);
            }

            return loaded;
        }

        /// <summary>
        /// Is 0 until the first Attach call sets it to 1.
        /// </summary>
        static int isAttached;

        public static void Attach()
        {
            // Exchange sets the flag and returns the old value atomically, so only the first of
            // several concurrent callers subscribes the handler.
            if (Interlocked.Exchange(ref isAttached, 1) == 1)
            {
                return;
            }

            AppDomain.CurrentDomain.AssemblyResolve += ResolveAssembly;
        }
    }
}
