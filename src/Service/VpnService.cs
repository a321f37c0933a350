/*
 * Sets up the virtual-adapter side of a tunnel. The constants fix its IPv4 and IPv6 addressing and
 * MTU. A tun2socks process runner, network management, a DNS process, an NTP client and a host
 * resolver do the work. ConnectionType names which kind of tunnel feeds the adapter.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using NorbeRo.UI.Tab;
using NorbeRo.UI.Window;
using NorbeRo.Utils;
using NorbeRo.Utils.Wifi;

namespace NorbeRo.Service
{
    public partial class VpnService : IDisposable
    {
        public static bool Alive { get; private set; }

        public const string NETMASK = "255.255.255.0";
        public const string IP_BASE = "10.4.2.0";
        public const string IP_GATEWAY = "10.4.2.1";
        public const string IP_ADDRESS = "10.4.2.2";
        public const string IPV6_GATEWAY = "da10:42::1";
        public const string IPV6_ADDRESS = "da10:42::2";
        /// <summary>
        /// 1500 bytes, the standard Ethernet MTU.
        /// </summary>
        public const int VPN_MTU = 1500;
        public const int DNS_DEFAULT_PORT = 7777;
        public enum ConnectionType
        {
            V2RaySocks,
            Ssh,
            V2RayCommon
        }


        private static bool _stopping;


        /// <summary>
        /// The reference is readonly and exposed through DnsAddresses, but Collection&lt;T&gt;
        /// still lets callers add or remove entries.
        /// </summary>
        private readonly Collection<IPEndPoint> _dnsAddresses;
        
        
        
        
        
        private Stopwatch _stopwatch;
        
        
        private object _lock;


        private ProcessRunner _tun2SocksProcess;
        private NetworkManagement _netMgmt;
        private ProcessRunner _dnsProcess;
        private NtpUdpClient _ntpUdpClient;

        private HostResolver _hostResolver;


        public Collection<IPEndPoint> DnsAddresses => _dnsAddresses;

        public void Dispose()
        {
            _stopwatch?.Stop();
            _tun2SocksProcess?.Dispose();
            _dnsProcess?.Dispose();
            Alive = false;
        }
    }
}
