/*
 * Keeps settings in a JSON file beside the program instead of the user's profile folder.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using Newtonsoft.Json;

namespace NorbeRo.Utils
{
    public class CustomConfigSettingsProvider : SettingsProvider
    {
        /// <summary>
        /// Settings are read from and written to the program folder, so saving needs write access
        /// there.
        /// </summary>
        private static string FilePath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.json");

        public override string ApplicationName { get; set; } = nameof(NorbeRo);

        /// <summary>
        /// ProviderBase.Initialize rejects a null name, so the class name is used in its place.
        /// </summary>
        public override void Initialize(string name, NameValueCollection config) =>
            base.Initialize(name ?? nameof(CustomConfigSettingsProvider), config);

        /// <summary>
        /// Until the file exists, every setting reads as unset.
        /// </summary>
        private static Dictionary<string, string> Load() => File.Exists(FilePath)
            ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath))
            : new Dictionary<string, string>();

        /// <summary>
        /// The file is read again on every call.
        /// </summary>
        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            var stored = Load();
            var values = new SettingsPropertyValueCollection();
            foreach (SettingsProperty property in collection)
            {
                var value = new SettingsPropertyValue(property);
                // A setting that is not in the file gets no serialized value, so its
                // DefaultSettingValue applies.
                if (stored.TryGetValue(property.Name, out var text)) value.SerializedValue = text;
                values.Add(value);
            }
            return values;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            // Loading first keeps the entries of settings that are not in this collection.
            var stored = Load();
            foreach (SettingsPropertyValue value in collection)
                stored[value.Name] = value.SerializedValue?.ToString();
            // The whole file is rewritten, indented, on each save.
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(stored, Formatting.Indented));
        }
    }
}
