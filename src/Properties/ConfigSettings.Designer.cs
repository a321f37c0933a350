using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using NorbeRo.Utils;

namespace NorbeRo.Properties
{
    [SettingsProvider(typeof(CustomConfigSettingsProvider))]
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.8.0.0")]
    public sealed class ConfigSettings : ApplicationSettingsBase
    {
        private static ConfigSettings defaultInstance = ((ConfigSettings) (Synchronized(new ConfigSettings())));

        public static ConfigSettings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("")]
        public string expire_date
        {
            get { return ((string) (this["expire_date"])); }
            set { this["expire_date"] = value; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("")]
        public string config_msg
        {
            get { return ((string) (this["config_msg"])); }
            set { this["config_msg"] = value; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("")]
        public string payload
        {
            get { return ((string) (this["payload"])); }
            set { this["payload"] = value; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("")]
        public string sni
        {
            get { return ((string) (this["sni"])); }
            set { this["sni"] = value; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("")]
        public string prevent_wifi
        {
            get { return ((string) (this["prevent_wifi"])); }
            set { this["prevent_wifi"] = value; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("")]
        public string rr_mode
        {
            get { return ((string) (this["rr_mode"])); }
            set { this["rr_mode"] = value; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("")]
        public string rr_manual
        {
            get { return ((string) (this["rr_manual"])); }
            set { this["rr_manual"] = value; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("")]
        public string payload_lock
        {
            get { return ((string) (this["payload_lock"])); }
            set { this["payload_lock"] = value; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("")]
        public string rr_lock
        {
            get { return ((string) (this["rr_lock"])); }
            set { this["rr_lock"] = value; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("")]
        public string sni_lock
        {
            get { return ((string) (this["sni_lock"])); }
            set { this["sni_lock"] = value; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("")]
        public string proxy_index
        {
            get { return ((string) (this["proxy_index"])); }
            set { this["proxy_index"] = value; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("")]
        public string ssh_index
        {
            get { return ((string) (this["ssh_index"])); }
            set { this["ssh_index"] = value; }
        }
    }
}
