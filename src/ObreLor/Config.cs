/*
 * Keeps settings as string key/value pairs in a static dictionary read from and written to
 * config.cfg, a plain text file of key=value lines resolved against the current directory.
 * LoadConfig must run before the typed properties return stored values. These properties cover
 * auto-load, ROM paths, ROM types and last-used sprite settings, and wrap the generic accessors.
 * Setters change only memory, so SaveConfig has to be called to keep a change.
 */
using System;
using Microsoft;
using SpriteCreator;
using System.IO;
using System.Collections.Generic;
using ObreLor.GameData;
using System.Linq;

namespace ObreLor {
    class Config {
        private const string fileNameConfig = "config.cfg";
        private static Dictionary<string, string> configValues = new Dictionary<string, string>();



        public static void SaveConfig() {
            // File.CreateText overwrites the whole file, so anything not in the dictionary,
            // including ';' comment lines skipped on load, is lost.
            using ( TextWriter tw = File.CreateText( fileNameConfig ) ) {
                string[] keys = configValues.Keys.ToArray();
                // Keys are written sorted, so the file order does not depend on dictionary order.
                Array.Sort( keys );
                Array.ForEach( keys, delegate(string x) { tw.WriteLine( x + "=" + configValues[x] ); } );
            }
        }

        public static void LoadConfig() {

            // A missing file leaves the dictionary as it was, which is empty at startup, so every
            // property falls back to its default.
            if ( !File.Exists( fileNameConfig ) ) {
                return;
            }

            using ( TextReader tr = File.OpenText( fileNameConfig ) ) {
                try {
                    string line = tr.ReadLine();
                    while ( line != null ) {
                        line = line.Trim();
                        var characters = line.ToCharArray();
                        // Blank lines and lines starting with ';' after trimming are skipped.
                        if ( characters.Length > 0 && characters[0] != ';' ) {
                            // A line like "RomPathNG = C:\roms" yields key "RomPathNG" and value
                            // "C:\roms" after the trims below; a line without '=' fails on
                            // keyValue[1] and ends in the catch.
                            var keyValue = line.Split( '=' );

                            // A key already present, whether repeated in the file or loaded by an
                            // earlier call, raises InvalidDataException.
                            if ( configValues.ContainsKey( keyValue[0].Trim() ) ) {
                                throw new InvalidDataException();
                            }

                            configValues[keyValue[0].Trim()] = keyValue[1].Trim();
                        }

                        line = tr.ReadLine();
                    }
                }
                catch { // any exception if very bad.
                    // Any failure discards everything read so far, including entries before the
                    // bad line, so a partly broken file loads as an empty configuration rather
                    // than a partial one.
                    configValues.Clear();
                    return;
                }
            }
        }

        public static bool ConfigExists( string key ) {
            return configValues.ContainsKey( key );
        }

        public static string GetValueString( string key ) {
            if ( !configValues.ContainsKey( key ) ) {
                throw new ArgumentException( "Configuration value does not exist" );
            }
            return configValues[key];
        }

        public static string GetValueOrDefault( string key ) {
            if ( !configValues.ContainsKey( key ) ) {
                return "";
            }
            return configValues[key];
        }


        /// <summary>
        /// Values are parsed as integers: "1" is true, "0" or "-1" false, and text that is not a
        /// number throws FormatException to the caller.
        /// </summary>
        private static bool GetValueBoolean( string key ) {
            return Convert.ToInt32( configValues[key] ) > 0;
        }

        public static void SetValue( string key, string value ) {
            configValues[key] = value;
        }

        public static void ClearValue( string key ) {
            if ( configValues.ContainsKey( key ) ) {
                configValues.Remove( key );
            }
        }

        public static bool AutoLoadRom {
            set { configValues["AutoLoadRom"] = ( value ? 1 : 0 ).ToString(); }
            // A missing key reads as false without reaching GetValueBoolean.
            get { return ConfigExists( "AutoLoadRom" ) && GetValueBoolean( "AutoLoadRom" ); }
        }

        private static void SetPath( string key, string value ) {
            // An empty path deletes the key instead of storing "", so the RomPath getters and
            // Boot's IsNullOrEmpty checks see it as unset.
            if ( value == "" ) {
                configValues.Remove( key );
                return;
            }
            configValues[key] = value;
        }
        private static string GetPath( string key ) {

            if ( !ConfigExists( key ) ) {
                return "";
            }
            return GetValueString( key );
        }

        public static string RomPath3S {
            set { SetPath( "RomPath3S", value ); }
            get { return GetPath( "RomPath3S" ); }
        }

        public static string RomPath2I {
            set { SetPath( "RomPath2I", value ); }
            get { return GetPath( "RomPath2I" ); }
        }
        public static string RomPathNG {
            set { SetPath( "RomPathNG", value ); }
            get { return GetPath( "RomPathNG" ); }
        }
        public static string RomPathJJ {
            set { SetPath( "RomPathJJ", value ); }
            get { return GetPath( "RomPathJJ" ); }
        }

        private static RomType GetRomTypeValue( string key ) {

            if ( ConfigExists( key ) ) {
                // Matching ignores case, so "combined" and "COMBINED" both read as COMBINED; any
                // other text, or a missing key, gives NONE.
                string value = GetValueString( key ).ToUpper();
                if ( value == "SEPARATED" ) {
                    return RomType.SEPARATED;
                }
                if ( value == "COMBINED" ) {
                    return RomType.COMBINED;
                }
            }

            return RomType.NONE;
        }
        private static void SetRomTypeValue( string key, RomType value ) {
            // NONE is never written; it removes the key, matching what the getter returns for a
            // missing key.
            if ( value == RomType.NONE ) {
                if ( configValues.ContainsKey( key ) ) {
                    configValues.Remove( key );
                }
                return;
            }
            // Stored as the enum member name, which GetRomTypeValue reads back.
            configValues[key] = value.ToString();
        }

        public static RomType RomTypeNG {
            set { SetRomTypeValue( "RomTypeNG", value ); }
            get { return GetRomTypeValue( "RomTypeNG" ); }
        }

        public static RomType RomType2I {
            set { SetRomTypeValue( "RomType2I", value ); }
            get { return GetRomTypeValue( "RomType2I" ); }
        }
        public static RomType RomType3S {
            set { SetRomTypeValue( "RomType3S", value ); }
            get { return GetRomTypeValue( "RomType3S" ); }
        }
        public static RomType RomTypeJJ {
            set { SetRomTypeValue( "RomTypeJJ", value ); }
            get { return GetRomTypeValue( "RomTypeJJ" ); }
        }

        public static string LastUsedNewSpritePalette {
            set { SetValue( "LastUsedNewSpritePalette", value ); }
            // Unlike the path properties, these store an empty string as it is, and read "" when
            // the key is missing.
            get { return GetValueOrDefault( "LastUsedNewSpritePalette" ); }
        }
        public static string LastUsedNewSpriteDirectory {
            set { SetValue( "LastUsedNewSpriteDirectory", value ); }
            get { return GetValueOrDefault( "LastUsedNewSpriteDirectory" ); }
        }
    }


}
