/*
 * Declares managed copies of Windows IP Helper and Winsock structures and imports the native calls
 * that read, add and delete routes, find the best route, watch route and interface changes, and
 * turn addresses into text. Two routing paths sit side by side: the IPv4-only MIB_IPFORWARDROW
 * with GetIpForwardTable, CreateIpForwardEntry and DeleteIpForwardEntry, and the family-neutral
 * MIB_IPFORWARD_ROW2 with the *2 calls, whose addresses live in the SOCKADDR_INET union. Every
 * layout must match the native one byte for byte, because the marshaler copies fields by position
 * and one wrong size shifts every later field. A table from GetIpForwardTable2 stays the caller's
 * until passed to FreeMibTable, and a notification stays active until its handle goes to
 * CancelMibChangeNotify2.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace NorbeRo.Utils
{
    public partial class Iphlpapi
    {
        /// <summary>
        /// Native code sees one 64-bit identifier, with NetLuidIndex and IfType as bit fields
        /// packed inside those same 64 bits.
        /// </summary>
        public struct NET_LUID
        {
            public ulong Value;
            public uint NetLuidIndex { get; set; }
            public uint IfType { get; set; }
        }

        [StructLayout(LayoutKind.Explicit)]
        public partial struct SOCKADDR_INET : IEquatable<SOCKADDR_INET>, IEquatable<SOCKADDR_IN>, IEquatable<SOCKADDR_IN6>
        {
            /// <summary>
            /// All three fields start at offset 0, forming a union: si_family overlaps the first
            /// two bytes of both views and tells which one holds the real address.
            /// </summary>
            [FieldOffset(0)] public SOCKADDR_IN Ipv4;
            [FieldOffset(0)] public SOCKADDR_IN6 Ipv6;
            [FieldOffset(0)] public ADDRESS_FAMILY si_family;

            public int Size => Marshal.SizeOf(typeof(SOCKADDR_INET));
        }

        // https://docs.microsoft.com/uwp/win32-and-com/win32-apis
        [StructLayout(LayoutKind.Sequential, Size = IN6_ADDR_SIZE)]
        public partial struct IN6_ADDR : IEquatable<IN6_ADDR>
        {
            private const int IN6_ADDR_SIZE = 16;
            /// <summary>
            /// lower holds address bytes 0 to 7 and upper holds bytes 8 to 15 as they sit in
            /// memory, not as numbers in host order.
            /// </summary>
            private ulong lower;
            private ulong upper;
            /// <summary>
            /// On little-endian Windows the 0x01 in the top byte of upper lands in byte 15, so
            /// every byte is zero except the last, which is 1: the address ::1.
            /// </summary>
            public static readonly IN6_ADDR Loopback = new IN6_ADDR() { lower = 0, upper = 0x0100000000000000 };
            public static readonly IN6_ADDR Unspecified = new IN6_ADDR() { lower = 0, upper = 0 };

            public byte[] bytes { get; set; }
            public bool IsAnycast { get; }
            public bool IsEUI64 { get; }
            public bool IsGlobal { get; }
            public bool IsLinkLocal { get; }
            public bool IsLoopback { get; }
            public bool IsMulticast { get; }
            public bool IsSiteLocal { get; }
            public bool IsSubnetRouterAnycast { get; }
            public bool IsSubnetRerservedAnycast { get; }
            public bool IsUnspecified { get; }
            public bool IsV4Compatible { get; }
            public bool IsV4Mapped { get; }
            public bool IsV4Translated { get; }
            public ushort[] words { get; set; }
        }

        // https://docs.microsoft.com/uwp/win32-and-com/win32-apis
        public partial struct IN_ADDR : IEquatable<IN_ADDR>
        {
            /// <summary>
            /// Holds the four octets as they sit in memory: the first octet is the lowest byte,
            /// which on little-endian Windows is the least significant byte of the uint.
            /// </summary>
            public uint S_addr;

            public static readonly IN_ADDR INADDR_ANY = new IN_ADDR() { S_addr = 0x00000000 };
            public static readonly IN_ADDR INADDR_LOOPBACK = new IN_ADDR() { S_addr = 0x0100007F };
            public static readonly IN_ADDR INADDR_BROADCAST = new IN_ADDR() { S_addr = 0xFFFFFFFF };
            public static readonly IN_ADDR INADDR_NONE = new IN_ADDR() { S_addr = 0xFFFFFFFF };

            public byte[] S_un_b { get; }
        }

        /// <summary>
        /// The ushort fills the same two bytes as the native family field. The IP Helper and
        /// InetNtopW calls here work with AF_INET and AF_INET6, and some also take AF_UNSPEC to
        /// mean both.
        /// </summary>
        public enum ADDRESS_FAMILY : ushort
        {
            AF_UNSPEC = 0, /* unspecified */
            AF_UNIX = 1, /* local to host (pipes, portals) */
            AF_INET = 2, /* internetwork: UDP, TCP, etc. */
            AF_IMPLINK = 3, /* arpanet imp addresses */
            AF_PUP = 4, /* pup protocols: e.g. BSP */
            AF_CHAOS = 5, /* mit CHAOS protocols */
            AF_NS = 6, /* XEROX NS protocols */
            AF_IPX = AF_NS, /* IPX protocols: IPX, SPX, etc. */
            AF_ISO = 7, /* ISO protocols */
            AF_OSI = AF_ISO, /* OSI is ISO */
            AF_ECMA = 8, /* european computer manufacturers */
            AF_DATAKIT = 9, /* datakit protocols */
            AF_CCITT = 10, /* CCITT protocols, X.25 etc */
            AF_SNA = 11, /* IBM SNA */
            AF_DECnet = 12, /* DECnet */
            AF_DLI = 13, /* Direct data link interface */
            AF_LAT = 14, /* LAT */
            AF_HYLINK = 15, /* NSC Hyperchannel */
            AF_APPLETALK = 16, /* AppleTalk */
            AF_NETBIOS = 17, /* NetBios-style addresses */
            AF_VOICEVIEW = 18, /* VoiceView */
            AF_FIREFOX = 19, /* Protocols from Firefox */
            AF_UNKNOWN1 = 20, /* Unknown, Somebody is using this! */
            AF_BAN = 21, /* Banyan */
            AF_ATM = 22, /* Native ATM Services */
            AF_INET6 = 23, /* Internetwork Version 6 */
            AF_CLUSTER = 24, /* Microsoft Wolfpack */
            AF_12844 = 25, /* IEEE 1284.4 WG AF */
            AF_IRDA = 26, /* IrDA */
            AF_NETDES = 28, /* Network Designers OSI & gateway */
            AF_TCNPROCESS = 29,
            AF_TCNMESSAGE = 30,
            AF_ICLFXBM = 31,
            AF_BTH = 32, /* Bluetooth RFCOMM/L2CAP protocols */
            AF_LINK = 33, /* Link layer interface */
            AF_HYPERV = 34,
        }

        [StructLayout(LayoutKind.Sequential, Pack = 4, Size = 32)]
        public partial struct IP_ADDRESS_PREFIX : IEquatable<IP_ADDRESS_PREFIX>
        {
            /// <summary>
            /// Prefix fills 28 bytes, the IPv6 size of the union, and PrefixLength takes the byte
            /// after it; Pack = 4 and Size = 32 pad the struct to the native size. For a /8 prefix,
            /// PrefixLength is 8.
            /// </summary>
            public SOCKADDR_INET Prefix;
            public byte PrefixLength;
        }

        // https://docs.microsoft.com/windows/win32/api/ipmib/ns-ipmib-mib_ipforwardrow
        [ComVisible(false)]
        public struct MIB_IPFORWARDROW
        {
            /// <summary>
            /// Legacy IPv4-only route row. Its fields are internal, so only code in this assembly
            /// sets them before passing a row to CreateIpForwardEntry or DeleteIpForwardEntry.
            /// </summary>
            internal uint dwForwardDest;
            internal uint dwForwardMask;
            internal uint dwForwardPolicy;
            internal uint dwForwardNextHop;
            internal uint dwForwardIfIndex;
            internal uint dwForwardType;
            internal MIB_IPFORWARD_PROTO dwForwardProto;
            internal uint dwForwardAge;
            internal uint dwForwardNextHopAS;
            internal uint dwForwardMetric1;
            internal uint dwForwardMetric2;
            internal uint dwForwardMetric3;
            internal uint dwForwardMetric4;
            internal uint dwForwardMetric5;
        }

        // https://docs.microsoft.com/windows/win32/api/ipmib/ns-ipmib-mib_ipforwardtable
        [ComVisible(false)]
        public struct MIB_IPFORWARDTABLE
        {
            /// <summary>
            /// Number of rows. Table uses SizeConst = 1, so converting a buffer to this struct
            /// copies only the first row; later rows are read from the buffer one row size apart.
            /// </summary>
            public uint Size;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public MIB_IPFORWARDROW[] Table;
        }

        // https://docs.microsoft.com/windows/win32/api/ipmib/ne-ipmib-_mib_ipforward_proto
        public enum MIB_IPFORWARD_PROTO : int
        {
            MIB_IPPROTO_OTHER = 1, // some other protocol
            MIB_IPPROTO_LOCAL = 2, // local interface
            MIB_IPPROTO_NETMGMT = 3, // static route added by sysadmin
            MIB_IPPROTO_ICMP = 4, // result of ICMP redirect
            MIB_IPPROTO_EGP = 5, // Exterior Gateway Protocol (RFC904)
            MIB_IPPROTO_GGP = 6, // Gateway-Gateway Protocol (RFC823)
            MIB_IPPROTO_HELLO = 7, // Hello protocol
            MIB_IPPROTO_RIP = 8, // Routing Information Protocol (RFC1058)
            MIB_IPPROTO_IS_IS = 9, // Intermediate System-to-Intermediate System Protocol (OSI 10589)
            MIB_IPPROTO_ES_IS = 10, // End System-to-Intermediate System Protocol (OSI 10589)
            MIB_IPPROTO_CISCO = 11, // Cisco Interior Gateway Routing Protocol
            MIB_IPPROTO_BBN = 12, // BBN's Shortest Shortest Path First (SPF) Protocol
            MIB_IPPROTO_OSPF = 13, // Open Shortest Path First (OSPF) Protocol
            MIB_IPPROTO_BGP = 14, // Border Gateway Protocol (BGP) (RFC1267)
            MIB_IPPROTO_IDPR = 15, // Inter Domain Policy Routing Protocol (OSI 10747)
            MIB_IPPROTO_EIGRP = 16, // Enhanced Interior Gateway Routing Protocol
            MIB_IPPROTO_DVMRP = 17, // Distance Vector Multicast Routing Protocol (RFC1075)
            MIB_IPPROTO_RPL = 18, // Routing Protocol for Low-Power Networks
            MIB_IPPROTO_DHCP = 19, // Dynamic Host Configuration Protocol (DHCP)
            MIB_IPPROTO_NT_AUTOSTATIC = 10002, // Reserved for local use
            MIB_IPPROTO_NT_STATIC = 10006, // Forwarding rules for this protocol originate from static routes
            MIB_IPPROTO_NT_STATIC_NON_DOD = 10007, // The forwarding rules for this protocol originate from static routes
        }

        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        public partial struct MIB_IPFORWARD_ROW2 : IEquatable<MIB_IPFORWARD_ROW2>
        {
            /// <summary>
            /// Pack = 8 puts NET_LUID's 64-bit value on an 8-byte boundary, as in the native row;
            /// the order and widths of the fields below fix every offset.
            /// </summary>
            public NET_LUID InterfaceLuid;
            public uint InterfaceIndex;
            public IP_ADDRESS_PREFIX DestinationPrefix;
            public SOCKADDR_INET NextHop;
            public byte SitePrefixLength;
            /// <summary>
            /// InitializeIpForwardEntry sets both lifetimes to the value that means infinite, so a
            /// route created from such a row does not expire.
            /// </summary>
            public uint ValidLifetime;
            public uint PreferredLifetime;
            public uint Metric;
            public MIB_IPFORWARD_PROTO Protocol;
            /// <summary>
            /// U1 marshals each bool as one byte, like native BOOLEAN; the default four-byte bool
            /// would push Age and Origin to the wrong offsets.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]
            public bool Loopback;
            [MarshalAs(UnmanagedType.U1)]
            public bool AutoconfigureAddress;
            [MarshalAs(UnmanagedType.U1)]
            public bool Publish;
            [MarshalAs(UnmanagedType.U1)]
            public bool Immortal;
            public uint Age;
            public NL_ROUTE_ORIGIN Origin;
        }

        /// <summary>
        /// NumEntries is followed by the rows; because a row holds 64-bit values, the first row
        /// starts at offset 8 in native memory, not at offset 4.
        /// </summary>
        [ComVisible(false)]
        public struct MIB_IPFORWARD_TABLE2
        {
            public uint NumEntries;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public MIB_IPFORWARD_ROW2[] Table;
        }

        /// <summary>
        /// Tells a change callback what happened. With InitialNotification set, the first call
        /// carries MibInitialNotification and no row, so Row is not read for that type.
        /// </summary>
        public enum MIB_NOTIFICATION_TYPE : int
        {
            MibParameterNotification = 0,
            MibAddInstance = 1,
            MibDeleteInstance = 2,
            MibInitialNotification = 3,
        }

        public partial struct MIB_IPINTERFACE_ROW : IEquatable<MIB_IPINTERFACE_ROW>
        {
            public ADDRESS_FAMILY Family;
            public NET_LUID InterfaceLuid;
            public uint InterfaceIndex;
            public uint MaxReassemblySize;
            public ulong InterfaceIdentifier;
            public uint MinRouterAdvertisementInterval;
            public uint MaxRouterAdvertisementInterval;
            [MarshalAs(UnmanagedType.U1)]
            public bool AdvertisingEnabled;
            [MarshalAs(UnmanagedType.U1)]
            public bool ForwardingEnabled;
            [MarshalAs(UnmanagedType.U1)]
            public bool WeakHostSend;
            [MarshalAs(UnmanagedType.U1)]
            public bool WeakHostReceive;
            [MarshalAs(UnmanagedType.U1)]
            public bool UseAutomaticMetric;
            [MarshalAs(UnmanagedType.U1)]
            public bool UseNeighborUnreachabilityDetection;
            [MarshalAs(UnmanagedType.U1)]
            public bool ManagedAddressConfigurationSupported;
            [MarshalAs(UnmanagedType.U1)]
            public bool OtherStatefulConfigurationSupported;
            [MarshalAs(UnmanagedType.U1)]
            public bool AdvertiseDefaultRoute;
            public NL_ROUTER_DISCOVERY_BEHAVIOR RouterDiscoveryBehavior;
            public uint DadTransmits;
            public uint BaseReachableTime;
            public uint RetransmitTime;
            public uint PathMtuDiscoveryTimeout;
            public NL_LINK_LOCAL_ADDRESS_BEHAVIOR LinkLocalAddressBehavior;
            public uint LinkLocalAddressTimeout;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public uint[] ZoneIndices;
            public uint SitePrefixLength;
            public uint Metric;
            public uint NlMtu;
            [MarshalAs(UnmanagedType.U1)]
            public bool Connected;
            [MarshalAs(UnmanagedType.U1)]
            public bool SupportsWakeUpPatterns;
            [MarshalAs(UnmanagedType.U1)]
            public bool SupportsNeighborDiscovery;
            [MarshalAs(UnmanagedType.U1)]
            public bool SupportsRouterDiscovery;
            public uint ReachableTime;
            public NL_INTERFACE_OFFLOAD_ROD TransmitOffload;
            public NL_INTERFACE_OFFLOAD_ROD ReceiveOffload;
            [MarshalAs(UnmanagedType.U1)]
            public bool DisableDefaultRoutes;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 1)]
        public struct NL_INTERFACE_OFFLOAD_ROD
        {
            public SupportedFlags Flags;

            /// <summary>
            /// Flags combine by OR: a byte of 0x05 means NlChecksumSupported and
            /// TlDatagramChecksumSupported are both set.
            /// </summary>
            public enum SupportedFlags : byte
            {
                NlChecksumSupported = 0x01,
                NlOptionsSupported = 0x02,
                TlDatagramChecksumSupported = 0x04,
                TlStreamChecksumSupported = 0x08,
                TlStreamOptionsSupported = 0x10,
                FastPathCompatible = 0x20,
                TlLargeSendOffloadSupported = 0x40,
                TlGiantSendOffloadSupported = 0x80,
            }
        }

        /// <summary>
        /// The enum is int-backed so that -1 fits. The Unchanged value tells a set call to leave
        /// that setting as it is, and NL_ROUTER_DISCOVERY_BEHAVIOR follows the same pattern.
        /// </summary>
        public enum NL_LINK_LOCAL_ADDRESS_BEHAVIOR : int
        {
            LinkLocalAlwaysOff = 0,
            LinkLocalDelayed = 1,
            LinkLocalAlwaysOn = 2,
            LinkLocalUnchanged = -1,
        }

        public enum NL_ROUTER_DISCOVERY_BEHAVIOR : int
        {
            RouterDiscoveryDisabled = 0,
            RouterDiscoveryEnabled = 1,
            RouterDiscoveryDhcp = 2,
            RouterDiscoveryUnchanged = -1,
        }

        public enum NL_ROUTE_ORIGIN : int
        {
            NlroManual = 0,
            NlroWellKnown = 1,
            NlroDHCP = 2,
            NlroRouterAdvertisement = 3,
            Nlro6to4 = 4,
        }

        /// <summary>
        /// Pack = 2 keeps the native offsets: 2 + 2 + 4 + 8 bytes make 16, with sin_zero as
        /// padding. sin_port is in network order, so port 443 (0x01BB) is stored as 0xBB01 on
        /// little-endian Windows.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        public struct SOCKADDR_IN
        {
            public ADDRESS_FAMILY sin_family;
            public ushort sin_port;
            public IN_ADDR sin_addr;
            public ulong sin_zero;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        public partial struct SOCKADDR_IN6
        {
            /// <summary>
            /// 2 + 2 + 4 + 16 + 4 = 28 bytes, the largest member of SOCKADDR_INET and therefore the
            /// size of the union.
            /// </summary>
            public ADDRESS_FAMILY sin6_family;
            public ushort sin6_port;
            public uint sin6_flowinfo;
            public IN6_ADDR sin6_addr;
            public uint sin6_scope_id;
            /// <summary>
            /// Only sin6_addr is set, so sin6_family stays 0, which is AF_UNSPEC; callers set it to
            /// AF_INET6 before passing this to a call that checks the family.
            /// </summary>
            public static readonly SOCKADDR_IN6 IN6ADDR_ANY = new SOCKADDR_IN6() { sin6_addr = IN6_ADDR.Unspecified };
            public static readonly SOCKADDR_IN6 IN6ADDR_LOOPBACK = new SOCKADDR_IN6() { sin6_addr = IN6_ADDR.Loopback };
        }

        // IP Helper routing functions:

        [DllImport("iphlpapi", CharSet = CharSet.Auto)]
        public static extern int GetBestRoute(uint dwDestAddr, uint dwSourceAddr, ref MIB_IPFORWARDROW pBestRoute);

        /// <summary>
        /// Takes two calls: first pass IntPtr.Zero and a size of 0 to get the needed byte count in
        /// pdwSize, then pass a buffer of that size. Setting bOrder to true sorts the rows. Returns
        /// a Win32 error code, 0 on success.
        /// </summary>
        [DllImport("iphlpapi", CharSet = CharSet.Auto)]
        static extern int GetIpForwardTable(IntPtr pIpForwardTable, ref int pdwSize, bool bOrder);

        [DllImport("iphlpapi", CharSet = CharSet.Auto)]
        public static extern int CreateIpForwardEntry(ref MIB_IPFORWARDROW pRoute);

        /// <summary>
        /// Windows finds the route to delete by destination, mask, next hop and interface index, so
        /// these must equal the values of the route being removed.
        /// </summary>
        [DllImport("iphlpapi", CharSet = CharSet.Auto)]
        public static extern int DeleteIpForwardEntry(ref MIB_IPFORWARDROW pRoute);

        /// <summary>
        /// Fills BestRoute with the row Windows would use to reach DestinationAddress, and
        /// BestSourceAddress with the local address it would send from, for either family.
        /// </summary>
        [DllImport("iphlpapi", CharSet = CharSet.Auto)]
        public static extern int GetBestRoute2(in IntPtr InterfaceLuid, uint InterfaceIndex, in SOCKADDR_INET SourceAddress, in SOCKADDR_INET DestinationAddress, uint AddressSortOptions, out MIB_IPFORWARD_ROW2 BestRoute, out SOCKADDR_INET BestSourceAddress);

        /// <summary>
        /// Windows allocates the table and returns it in Table, and it stays the caller's until
        /// passed to FreeMibTable. AF_UNSPEC returns IPv4 and IPv6 rows together.
        /// </summary>
        [DllImport("iphlpapi", ExactSpelling = true, CharSet = CharSet.Auto)]
        static extern int GetIpForwardTable2(ADDRESS_FAMILY Family, out IntPtr Table);

        [DllImport("iphlpapi", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern int CreateIpForwardEntry2(ref MIB_IPFORWARD_ROW2 Row);

        [DllImport("iphlpapi", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern int DeleteIpForwardEntry2(ref MIB_IPFORWARD_ROW2 Row);

        /// <summary>
        /// Fills a row with defaults, such as infinite lifetimes. Call it before setting the fields
        /// for CreateIpForwardEntry2 so that unset fields hold valid values rather than zeros.
        /// </summary>
        [DllImport("iphlpapi", ExactSpelling = true)]
        public static extern void InitializeIpForwardEntry(out MIB_IPFORWARD_ROW2 Row);

        [DllImport("iphlpapi", ExactSpelling = true)]
        public static extern void FreeMibTable(IntPtr Memory);

        /// <summary>
        /// Runs on a system thread. The delegate passed to a registration must stay referenced
        /// until CancelMibChangeNotify2, because native code keeps only a pointer to it and the
        /// garbage collector cannot see that pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void PIPFORWARD_CHANGE_CALLBACK([In] IntPtr CallerContext, [Optional, In] ref MIB_IPFORWARD_ROW2 Row, [In] MIB_NOTIFICATION_TYPE NotificationType);

        /// <summary>
        /// Returns the handle to pass to CancelMibChangeNotify2; with InitialNotification true,
        /// Windows calls back once right away when registration completes.
        /// </summary>
        [DllImport("iphlpapi", ExactSpelling = true)]
        public static extern int NotifyRouteChange2(ADDRESS_FAMILY AddressFamily, PIPFORWARD_CHANGE_CALLBACK Callback, [Optional] IntPtr CallerContext, [MarshalAs(UnmanagedType.U1)] bool InitialNotification, out IntPtr NotificationHandle);

        [DllImport("iphlpapi", ExactSpelling = true)]
        public static extern int CancelMibChangeNotify2([In] IntPtr NotificationHandle);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void PIPINTERFACE_CHANGE_CALLBACK(IntPtr CallerContext, [Optional] ref MIB_IPINTERFACE_ROW Row, MIB_NOTIFICATION_TYPE NotificationType);

        /// <summary>
        /// Same pattern for interface changes: the handle goes to CancelMibChangeNotify2, and the
        /// delegate must outlive the registration.
        /// </summary>
        [DllImport("iphlpapi", ExactSpelling = true)]
        public static extern int NotifyIpInterfaceChange(ADDRESS_FAMILY Family, PIPINTERFACE_CHANGE_CALLBACK Callback, [Optional] IntPtr CallerContext, [MarshalAs(UnmanagedType.U1)] bool InitialNotification, out IntPtr NotificationHandle);

        [DllImport("iphlpapi", ExactSpelling = true)]
        public static extern void InitializeIpInterfaceEntry(out MIB_IPINTERFACE_ROW Row);

        [DllImport("iphlpapi", ExactSpelling = true)]
        public static extern int ConvertIpv4MaskToLength(uint Mask, out byte MaskLength);

        [DllImport("iphlpapi", ExactSpelling = true)]
        public static extern int ConvertLengthToIpv4Mask(uint MaskLength, out uint Mask);

        [DllImport("iphlpapi", ExactSpelling = true)]
        public static extern int ConvertInterfaceIndexToLuid(uint InterfaceIndex, out NET_LUID InterfaceLuid);

        /// <summary>
        /// Writes IPv4 text into pStringBuf and returns a pointer to it, or IntPtr.Zero on failure.
        /// StringBufSize counts characters, and 16 fits the longest IPv4 text plus its terminator.
        /// </summary>
        [DllImport("Ws2_32", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode)]
        public static extern IntPtr InetNtopW(ADDRESS_FAMILY Family, in IN_ADDR pAddr, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder pStringBuf, int StringBufSize);

        /// <summary>
        /// IPv6 overload: 46 characters fit the longest IPv6 text. SetLastError lets
        /// Marshal.GetLastWin32Error give the reason for a failure.
        /// </summary>
        [DllImport("Ws2_32", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Unicode)]
        public static extern IntPtr InetNtopW(ADDRESS_FAMILY Family, in IN6_ADDR pAddr, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder pStringBuf, int StringBufSize);

        [DllImport("ws2_32", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern int WSAGetLastError();
    }
}
