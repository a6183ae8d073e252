/*
 * Reads and writes named values under a fixed HKEY_CURRENT_USER key, using the RegSubKey member
 * name as the value name.
 */
using System;
using Microsoft.Win32;

namespace ObreLor {
    public static class RegistryCore {
        public static string RegKey = @"HKEY_CURRENT_USER\ObreLor\";

        public static string GetStringValue(RegSubKey subKey, string defaultValue) {
            // Registry.GetValue gives null when the key is missing and the default when only the
            // value is missing; both end as defaultValue, while a stored value of another kind
            // makes the cast throw InvalidCastException.
            return (string)Registry.GetValue( RegKey, subKey.ToString(), defaultValue ) ?? defaultValue;
        }

        public static int GetIntValue( RegSubKey subKey, int defaultValue ) {
            return (int)(Registry.GetValue( RegKey, subKey.ToString(), defaultValue ) ?? defaultValue);
        }

        public static void SetValue( RegSubKey subKey, int value ) {
            // Registry.SetValue creates the key if it does not exist yet.
            Registry.SetValue( RegKey, subKey.ToString(), value, RegistryValueKind.DWord );
        }

        public static void SetValue( RegSubKey subKey, string value ) {
            Registry.SetValue( RegKey, subKey.ToString(), value, RegistryValueKind.String );
        }
    }
}
