/*
 * Runs an SSH tunnel session together with the parts it relies on: an SSH process runner, a second
 * process runner, a local ProxyServer and a VpnService. Connection details are kept in the SshData
 * struct. Alive, _stopping and the reconnect attempt count are static, so every instance shares
 * them and a new instance sees the values left by the previous one.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using MaterialDesignThemes.Wpf;
using Microsoft.EntityFrameworkCore;
using Microsoft.Win32;
using NorbeRo.Model;
using NorbeRo.Properties;
using NorbeRo.UI.Tab;
using NorbeRo.UI.Window;
using NorbeRo.Utils;

namespace NorbeRo.Service
{
    public partial class SshService : IDisposable
    {
        /// <summary>
        /// Value struct: copying it copies every field, so changing a copy does not change
        /// _sshData.
        /// </summary>
        public struct SshData
        {
            public string Host;
            public int Port;
            public string Username;
            public string Password;
            public bool UseProxy;
            public string ProxyHost;
            public int ProxyPort;
            public bool Locked;
        }

        public static bool Alive { get; set; }

        /// <summary>
        /// Connect timeout of 15000 ms, and 3000 ms between reconnect attempts.
        /// </summary>
        private const int CONNECTION_TIMEOUT = 15000;
        private const int RECONNECTION_DELAY = 3000;
        /// <summary>
        /// Mode codes: 0 for DoH, 1 for DoT, 2 for plain UDP.
        /// </summary>
        private const int DNSMODE_DOH = 0;
        private const int DNSMODE_DOT = 1;
        private const int DNSMODE_UDP = 2;
        private ProcessRunner _process;
        private ProcessRunner _dnsttProcess;
        /// <summary>
        /// Static, so the attempt count carries over between SshService instances, while the limit
        /// in _reconnectMax belongs to each instance.
        /// </summary>
        private static int _reconnectAttemp;
        private int _reconnectMax;
        private bool _compression;


        private static bool _stopping;

        private DefaultPreferences _defaultPref = new DefaultPreferences();
        private ConfigPreferences _configPref = new ConfigPreferences();


        private ProxyServer _proxyServer;

        private VpnService _vpnService;


        /// <summary>
        /// Matches lines that begin with IP:Port and captures the digits just before a d that
        /// follows whitespace. For example, "IP:Port host:22 30d left" gives group 1 = "30".
        /// </summary>
        private static readonly Regex DateRegex = new Regex(@"^IP:Port\s+.*?\s+(\d+)d.*");


        private CancellationTokenSource _cancelRc;

        private int _notifyAttempt;

        private SshData _sshData;

        private object _profile;

        public void Dispose()
        {
            _cancelRc?.Cancel();
            _cancelRc?.Dispose();
            _process?.Dispose();
            _dnsttProcess?.Dispose();
            _proxyServer?.Dispose();
            _vpnService?.Dispose();
            Alive = false;
        }
    }
}
