/*
 * Produces the version text shown to the user: a fixed version string followed by a build date
 * derived from the assembly's version numbers, computed on first use and cached.
 */
using System;
using System.Reflection;

namespace ObreLor
{
    public static class VersionInfo
    {
        public static string Version = "0.032";
        public static string VersionDisplay
        {
            get
            {
                return GetVersionDisplay();
            }
        }
        public static string ApplicationName
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Name;
            }
        }
        public static string ApplicationDisplay
        {
            get
            {
                return ApplicationName + " " + VersionDisplay;
            }
        }
        private static string GetVersionDisplay()
        {
            // Only the first call reads the assembly version; later calls reuse the cached date.
            if (versionValues == null)
            {
                versionValues = Assembly.GetExecutingAssembly().GetName().Version;
                DateTime startDate = new DateTime(2000, 1, 1);
                // Build counts days from the fixed start date and Revision counts two-second
                // steps; for example Build 3 and Revision 1800 give three days plus 3600 seconds.
                // The display format drops the time of day.
                startDate = startDate.AddDays(versionValues.Build);
                buildDate = startDate.AddSeconds(versionValues.Revision * 2);
            }
            return Version + " (" + buildDate.ToString("MM/dd/yyyy") + ")";
        }

        private static Version versionValues = null;
        private static DateTime buildDate;
    }
}
