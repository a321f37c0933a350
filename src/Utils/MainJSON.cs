/*
 * Models one connection profile kept as JSON, using Newtonsoft.Json: payload, SNI and RR values
 * with lock flags, proxy and SSH profile lists with a selected index for each, control toggles,
 * the _hwIds list, a note, an expiry, a version code with the _isAndroidVer flag, and two
 * preference objects. The KEYS constants name the JSON properties these values are stored under.
 */
using System;
using System.Collections.ObjectModel;
using Microsoft.AppCenter.Crashes;
using NorbeRo.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NorbeRo.Utils
{
    public class MainJSON
    {
        #region PROPERTIES
        private CommonProperty _payload;
        private CommonProperty _sni;
        private RrProperty _rrProperty;
        private Collection<ProxyModel> _proxyProfiles;
        private Collection<SshModel> _sshProfiles;
        private bool _preventWifi;
        private int _sshIndex;
        private int _proxyIndex;
        private string _expire;
        private string _note;
        private int _versionCode;
        private bool _isAndroidVer;
        private string _path;
        private ControlProperty _control;
        private Collection<string> _hwIds;
        private DefaultPreferences _defaultPref;
        private ConfigPreferences _configPref;
        #endregion
        #region KEYS
        private const string OBJECT_PAYLOAD = "Payload";
        private const string OBJECT_PROXY = "Proxy";
        private const string OBJECT_SNI = "SNI";
        private const string OBJECT_SSH = "SSH";
        private const string OBJECT_RR = "RR";
        /// <summary>
        /// Value, Locked and Mode match the member names of CommonProperty and RrProperty.
        /// </summary>
        private const string FIELD_VALUE = "Value";
        private const string FIELD_LOCKED = "Locked";
        private const string FIELD_MODE = "Mode";
        private const string FIELD_MANUAL = "Manual";
        /// <summary>
        /// Several of these names contain spaces, so they are read through a string key such as a
        /// JObject indexer rather than as C# member names.
        /// </summary>
        private const string FIELD_SSH_INDEX = "SSH Index";
        private const string FIELD_PROXY_INDEX = "Proxy Index";
        private const string FIELD_NO_WIFI = "Prevent Wifi";
        private const string FIELD_EXPIRE = "Expire";
        private const string FIELD_NOTE = "Note";
        private const string FIELD_A_VER = "Version Android";
        private const string FIELD_W_VER = "Version Windows";
        private const string OBJECT_HWIDS = "HwIds";
        private const string OBJECT_CTRL = "Controls";
        #endregion
        #region CLASS
        /// <summary>
        /// A Value with a Locked flag; payload and SNI both use this pair, and RrProperty extends
        /// it with Mode.
        /// </summary>
        private class CommonProperty
        {
            private string _value;
            private bool _locked;
            public virtual string Value { get; set; }
            public virtual bool Locked { get; set; }
        }

        private class RrProperty : CommonProperty
        {
            private int _mode;
            public int Mode { get; set; }
        }

        /// <summary>
        /// Three separate flags, so proxy, SSL and SSH can be on in any combination.
        /// </summary>
        private class ControlProperty
        {
            private bool _useProxy;
            private bool _useSsl;
            private bool _useSsh;
            public bool UseProxy { get; set; }
            public bool UseSsl { get; set; }
            public bool UseSsh { get; set; }
        }
        #endregion
    }
}
