/*
 * The IEquatable members of the Iphlpapi structures: field by field, and for the SOCKADDR_INET
 * union by the view its family names.
 */
namespace NorbeRo.Utils
{
    public partial class Iphlpapi
    {
        public partial struct SOCKADDR_INET
        {
            /// <summary>
            /// Both families must match; AF_INET then compares the Ipv4 view, and any other family
            /// compares the Ipv6 view. The inner call goes to the SOCKADDR_IN or SOCKADDR_IN6
            /// overload, which checks the family once more.
            /// </summary>
            public bool Equals(SOCKADDR_INET other) => si_family == other.si_family &&
                (si_family == ADDRESS_FAMILY.AF_INET ? Equals(other.Ipv4) : Equals(other.Ipv6));

            /// <summary>
            /// False whenever this value is not IPv4, even if the bytes match.
            /// </summary>
            public bool Equals(SOCKADDR_IN other) => si_family == ADDRESS_FAMILY.AF_INET && Ipv4.Equals(other);

            public bool Equals(SOCKADDR_IN6 other) => si_family == ADDRESS_FAMILY.AF_INET6 && Ipv6.Equals(other);
        }

        public partial struct IN6_ADDR
        {
            /// <summary>
            /// ValueType.Equals on a boxed copy compares every field, through reflection when a
            /// byte-wise comparison does not apply.
            /// </summary>
            public bool Equals(IN6_ADDR other) => base.Equals(other);
        }

        public partial struct IN_ADDR
        {
            public bool Equals(IN_ADDR other) => base.Equals(other);
        }

        public partial struct IP_ADDRESS_PREFIX
        {
            public bool Equals(IP_ADDRESS_PREFIX other) => base.Equals(other);
        }

        public partial struct MIB_IPFORWARD_ROW2
        {
            public bool Equals(MIB_IPFORWARD_ROW2 other) => base.Equals(other);
        }

        public partial struct MIB_IPINTERFACE_ROW
        {
            public bool Equals(MIB_IPINTERFACE_ROW other) => base.Equals(other);
        }
    }
}
