using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LorleRel.GameData;

namespace SpriteCreator
{
    /// <summary>
    /// Method of loading sprites
    /// </summary>
    public enum GroupLoadMethod
    {
        /// <summary>
        /// Loads a sprite as a single tile, disregarding its width and height
        /// </summary>
        SingleTile,

        /// <summary>
        /// Loads a sprite as a multi tile, assuming width/height describes its box
        /// </summary>
        MultiTile
    }
}

namespace ObreLor.Base
{
    /// <summary>
    /// Configuration class
    /// </summary>
    internal class Config
    {
        /// <summary>
        /// Configuration file name
        /// </summary>
        private const string fileNameConfig = "config.cfg";

        /// <summary>
        /// Dictionary Data of key value pairs for ConfigValues
        /// </summary>
        private static Dictionary<string, string> configValues = new Dictionary<string, string>();

        /// <summary>
        /// SaveConfig function
        /// </summary>
        public static void SaveConfig()
        {
            // Overwrites the whole file. Keys are written in sorted order, so the output is stable
            // across saves. Comment lines from the original file are not preserved.
            using (TextWriter tw = File.CreateText(fileNameConfig))
            {
                var configKeys = configValues.Keys.ToArray();
                Array.Sort(configKeys);

                Array.ForEach(configKeys, x => tw.WriteLine(x + "=" + configValues[x]));
            }
        }

        /// <summary>
        /// LoadConfig Function
        /// </summary>
        public static void LoadConfig()
        {
            if (!File.Exists(fileNameConfig))
            {
                return;
            }

            using (TextReader tr = File.OpenText(fileNameConfig))
            {   
                // Any parse failure, such as a line without '=' or a duplicate key, empties every
                // setting loaded so far. The program then runs with defaults rather than a partial
                // configuration.
                try
                {
                    string line = tr.ReadLine();
                    while (line != null)
                    {
                        // Set trimmed line
                        line = line.Trim();

                        // Ignore a blank line, and any line that starts with ';'
                        char[] chars = line.ToCharArray();
                        // The line has already been trimmed here, so an indented ';' still marks a
                        // comment.
                        if (chars.Length == 0 || chars[0] == ';')
                        {
                            // Next Line
                            line = tr.ReadLine();
                            continue;
                        }

                        // Only the text between the first and second '=' is kept. For example,
                        // "a=b=c" stores "b". A line with no '=' makes parts[1] throw, which
                        // clears the configuration.
                        var parts = line.Split('=');

                        // Check for duplicate key
                        if (configValues.ContainsKey(parts[0].Trim()))
                        {
                            // Keys are compared after trimming, so "X=1" and " X =2" count as a
                            // duplicate.
                            throw new InvalidDataException();
                        }

                        // Add key
                        configValues[parts[0].Trim()] = parts[1].Trim();

                        // Next Line
                        line = tr.ReadLine();
                    }
                }
                catch
                {
                    configValues.Clear();
                }
            }
        }

        /// <summary>
        /// IsConfig function
        /// </summary>
        /// <param name="key">key value</param>
        /// <returns>true if the key is located within the dictionary configValues</returns>
        public static bool ConfigExists(string key)
        {
            return configValues.ContainsKey(key);
        }

        /// <summary>
        /// GetValueString function
        /// </summary>
        /// <param name="key">dictionary key value</param>
        /// <returns>gets dictionary key(item) values of type string</returns>
        public static string GetValueString(string key)
        {
            if (!ConfigExists(key))
            {
                throw new ArgumentException("Configuration value does not exist");
            }
            return configValues[key];
        }

        /// <summary>
        /// GetValueOrDefault function
        /// </summary>
        /// <param name="key">dictionary key value</param>
        /// <returns>gets dictionary key(item) or "" if no setting found</returns>
        public static string GetValueOrDefault(string key)
        {
            if (!ConfigExists(key))
            {
                return "";
            }
            return configValues[key];
        }

        /// <summary>
        /// GetValueBoolean function
        /// </summary>
        /// <param name="key">dictionary key value</param>
        /// <returns>boolean value of the key provided</returns>
        private static bool GetValueBoolean(string key)
        {
            // Any value above zero is true. A non-numeric value throws a FormatException, so
            // callers must check the key exists and hold an integer.
            return Convert.ToInt32(configValues[key]) > 0;
        }

        /// <summary>
        /// SetValue function
        /// </summary>
        /// <param name="key">dictionary key value</param>
        /// <param name="value">new value</param>
        public static void SetValue(string key, string value)
        {
            configValues[key] = value;
        }

        /// <summary>
        /// ClearValue function
        /// </summary>
        /// <param name="key">Clears the dictionary key(item)</param>
        public static void ClearValue(string key)
        {
            if (configValues.ContainsKey(key))
            {
                configValues.Remove(key);
            }
        }

        /// <summary>
        /// Indicates if the toolbox should attempt to auto load a rom
        /// </summary>
        public static bool AutoLoadRom
        {
            get
            { 
                // A missing key reads as false; the short-circuit avoids a KeyNotFoundException in
                // GetValueBoolean.
                return ConfigExists("AutoLoadRom") && GetValueBoolean("AutoLoadRom"); 
            }
            set
            { configValues["AutoLoadRom"] = (value ? 1 : 0).ToString(); 
            }
        }

        /// <summary>
        /// Set a rom path value, deleting if empty
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="value">Value</param>
        private static void SetPath(string key, string value)
        {
            // An empty path removes the key instead of storing "", so paths never persist as blank
            // entries.
            if (value == "")
            {
                configValues.Remove(key);
                return;
            }

            configValues[key] = value;
        }

        /// <summary>
        /// Get a rom path value
        /// </summary>
        /// <param name="key">Key</param>
        /// <returns>Blank if not exists</returns>
        private static string GetPath(string key)
        {
            if (!ConfigExists(key))
            {
                return "";
            }

            return GetValueString(key);
        }

        /// <summary>
        /// Gets or Sets the last used Rom Path
        /// </summary>
        public static string RomPath3S
        {
            get
            {
                return GetPath("RomPath3S");
            }
            set
            {
                SetPath("RomPath3S", value);
            }
        }

        /// <summary>
        /// Gets or Sets the last used Rom Path
        /// </summary>
        public static string RomPath2I
        {
            get
            {
                return GetPath("RomPath2I");
            }
            set
            {
                SetPath("RomPath2I", value);
            }
        }

        /// <summary>
        /// Gets or Sets the last used Rom Path
        /// </summary>
        public static string RomPathNG
        {
            get
            {
                return GetPath("RomPathNG");
            }
            set
            {
                SetPath("RomPathNG", value);
            }
        }

        /// <summary>
        /// Gets or Sets the last used Rom Path
        /// </summary>
        public static string RomPathJJ
        {
            get
            {
                return GetPath("RomPathJJ");
            }
            set
            {
                SetPath("RomPathJJ", value);
            }
        }

        /// <summary>
        /// Gets a rom type value
        /// </summary>
        /// <param name="key">Key</param>
        /// <returns>None if not exists</returns>
        private static RomType GetRomTypeValue(string key)
        {
            if (ConfigExists(key))
            {
                // The comparison is case-insensitive. Any unrecognised text, including "PROJECT",
                // reads back as NONE.
                string roomType = GetValueString(key).ToUpper();
                if (roomType == "SEPARATED")
                {
                    return RomType.SEPARATED;
                }

                if (roomType == "COMBINED")
                {
                    return RomType.COMBINED;
                }
            }

            return RomType.NONE;
        }

        /// <summary>
        /// Sets a rom type value
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="value">Value</param>
        /// <returns>Trashes key if value=None</returns>
        private static void SetRomTypeValue(string key, RomType value)
        {
            if (value == RomType.NONE)
            {
                if (configValues.ContainsKey(key))
                {
                    configValues.Remove(key);
                }
                return;
            }

            // Writes the enum name, for example "SEPARATED", which GetRomTypeValue parses back.
            configValues[key] = value.ToString();
        }

        /// <summary>
        /// Gets or Sets the Rom Type Preference
        /// </summary>
        /// <returns>None if nothing</returns>
        public static RomType RomTypeNG
        {
            get
            {
                return GetRomTypeValue("RomTypeNG");
            }
            set
            {
                SetRomTypeValue("RomTypeNG", value);
            }
        }

        /// <summary>
        /// Gets or Sets the Rom Type Preference
        /// </summary>
        /// <returns>None if nothing</returns>
        public static RomType RomType2I
        {
            get
            {
                return GetRomTypeValue("RomType2I");
            }
            set
            {
                SetRomTypeValue("RomType2I", value);
            }
        }

        /// <summary>
        /// Gets or Sets the Rom Type Preference
        /// </summary>
        /// <returns>None if nothing</returns>
        public static RomType RomType3S
        {
            get
            {
                return GetRomTypeValue("RomType3S");
            }
            set
            {
                SetRomTypeValue("RomType3S", value);
            }
        }

        /// <summary>
        /// Gets or Sets the Rom Type Preference
        /// </summary>
        /// <returns>None if nothing</returns>
        public static RomType RomTypeJJ
        {
            get
            {
                return GetRomTypeValue("RomTypeJJ");
            }
            set
            {
                SetRomTypeValue("RomTypeJJ", value);
            }
        }

        /// <summary>
        /// Stores "" rather than removing the key when set to empty, unlike the rom path setters.
        /// </summary>
        public static string LastUsedNewSpritePallet
        {
            get
            {
                return GetValueOrDefault("LastUsedNewSpritePallet");
            }
            set
            {
                SetValue("LastUsedNewSpritePallet", value);
            }
        }

        /// <summary>
        /// The last directory the user browsed with the new sprite dialog
        /// </summary>
        public static string LastUsedNewSpriteDirectory
        {
            get
            {
                return GetValueOrDefault("LastUsedNewSpriteDirectory");
            }
            set
            {
                SetValue("LastUsedNewSpriteDirectory", value);
            }
        }
    }
}
