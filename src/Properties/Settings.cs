/*
 * Holds the user-scoped settings, each read and written through the ApplicationSettingsBase
 * indexer by a key that must match its property name, and shares one synchronized instance through
 * Default. DatabasePath and V2RayCorePath are resolved against the program folder when read but
 * stored as given, so assigning back a value that was read stores the full resolved path.
 */
using System;
using System.Configuration;
using System.IO;

namespace NorbeRo.Properties
{
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized makes access to this shared instance thread-safe.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings) Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IsTetheringNative
        {
            get => (bool) this["IsTetheringNative"];
            set => this["IsTetheringNative"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool InAppProxy
        {
            get => (bool) this["InAppProxy"];
            set => this["InAppProxy"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IsWif
        {
            get => (bool) this["IsWif"];
            set => this["IsWif"] = value;
        }

        /// <summary>The SQLite file; empty means profiles.db beside the program.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DatabasePath
        {
            // An empty value gives BaseDirectory\profiles.db, and a relative one such as data\p.db
            // gives BaseDirectory\data\p.db; an absolute path passes through Path.Combine
            // unchanged.
            get => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, (string) this["DatabasePath"] is var p && p != "" ? p : "profiles.db");
            set => this["DatabasePath"] = value;
        }

        /// <summary>The V2Ray core executable; relative paths start beside the program.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("v2ray\\v2ray.exe")]
        public string V2RayCorePath
        {
            get => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, (string) this["V2RayCorePath"]);
            set => this["V2RayCorePath"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("10808")]
        public int V2RaySocksPort
        {
            get => (int) this["V2RaySocksPort"];
            set => this["V2RaySocksPort"] = value;
        }
    }
}
