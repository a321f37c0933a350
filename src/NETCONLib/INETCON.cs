/*
 * Declares managed views of the Windows Internet Connection Sharing COM interfaces and their
 * enums. A sharing manager enumerates every network connection. For one connection it returns a
 * property bag (GUID, device name, status, media type) and a sharing configuration, through which
 * sharing is enabled as public or private or turned off. Each member carries a DispId and is
 * implemented through COM rather than by a managed body; a _VtblGap member only holds the native
 * slots of members left out.
 */
using System.Collections;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using NorbeRo;
using NorbeRo.Widget;

namespace NETCONLib {
    /// <summary>
    /// Enum values are positional, so ICSSHARINGTYPE_PUBLIC is 0 and ICSSHARINGTYPE_PRIVATE is 1;
    /// the member order must match the native enumeration, or EnableSharing would receive the wrong
    /// sharing type.
    /// </summary>
    [TypeIdentifier("43e734ca-043d-4a70-9a2c-a8f254063d91", "NETCONLib.tagSHARINGCONNECTIONTYPE")]
    public enum tagSHARINGCONNECTIONTYPE {
        ICSSHARINGTYPE_PUBLIC,
        ICSSHARINGTYPE_PRIVATE
    }

    /// <summary>
    /// The same positional rule applies here: NCS_CONNECTED is 2 because it is the third member,
    /// and Status values read from COM are interpreted by that position.
    /// </summary>
    [TypeIdentifier("43e734ca-043d-4a70-9a2c-a8f254063d91", "NETCONLib.tagNETCON_STATUS")]
    public enum tagNETCON_STATUS {
        NCS_DISCONNECTED,
        NCS_CONNECTING,
        NCS_CONNECTED,
        NCS_DISCONNECTING,
        NCS_HARDWARE_NOT_PRESENT,
        NCS_HARDWARE_DISABLED,
        NCS_HARDWARE_MALFUNCTION,
        NCS_MEDIA_DISCONNECTED,
        NCS_AUTHENTICATING,
        NCS_AUTHENTICATION_SUCCEEDED,
        NCS_AUTHENTICATION_FAILED,
        NCS_INVALID_ADDRESS,
        NCS_CREDENTIALS_REQUIRED,
        NCS_ACTION_REQUIRED,
        NCS_ACTION_REQUIRED_RETRY,
        NCS_CONNECT_FAILED
    }

    [TypeIdentifier("43e734ca-043d-4a70-9a2c-a8f254063d91", "NETCONLib.tagNETCON_MEDIATYPE")]
    public enum tagNETCON_MEDIATYPE {
        NCM_NONE,
        NCM_DIRECT,
        NCM_ISDN,
        NCM_LAN,
        NCM_PHONE,
        NCM_TUNNEL,
        NCM_PPPOE,
        NCM_BRIDGE,
        NCM_SHAREDACCESSHOST_LAN,
        NCM_SHAREDACCESSHOST_RAS
    }

    /// <summary>
    /// Read-only properties of one connection, obtained from
    /// INetSharingManager.get_NetConnectionProps.
    /// </summary>
    [ComImport]
    [Guid("F4277C95-CE5B-463D-8167-5662D9BCAA72")]
    [TypeIdentifier]
    public interface INetConnectionProps {
        [DispId(1)]
        string Guid {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Keeps the native slot of Name (DispId 2), so the getters below call their own slots.
        /// </summary>
        void _VtblGap1_1();

        [DispId(3)]
        string DeviceName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(4)]
        tagNETCON_STATUS Status {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        tagNETCON_MEDIATYPE MediaType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }
    }

    [ComImport]
    [Guid("33C4643C-7811-46FA-A89A-768597BD7223")]
    [TypeIdentifier]
    public interface INetSharingEveryConnectionCollection : IEnumerable {
        /// <summary>
        /// DispId -4 is the standard COM new-enum member; the custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, so foreach over EnumEveryConnection works.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler,
            MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    [ComImport]
    [Guid("C08956B6-1CD3-11D1-B1C5-00805FC1270E")]
    [TypeIdentifier]
    public interface INetSharingConfiguration {
        [DispId(1)]
        bool SharingEnabled {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        tagSHARINGCONNECTIONTYPE SharingConnectionType {
            [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void DisableSharing();

        /// <summary>
        /// The type sets this connection's role: public for the connection that reaches the
        /// internet, private for the network that receives the shared connection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void EnableSharing([In] tagSHARINGCONNECTIONTYPE Type);
    }

    [ComImport]
    [Guid("C08956B7-1CD3-11D1-B1C5-00805FC1270E")]
    [TypeIdentifier]
    public interface INetSharingManager {
        /// <summary>
        /// Reports whether Internet Connection Sharing is installed on the system.
        /// </summary>
        [DispId(1)]
        bool SharingInstalled {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// Keeps the native slots of EnumPublicConnections and EnumPrivateConnections (DispIds 2
        /// and 3), so the members below call their own slots.
        /// </summary>
        void _VtblGap1_1();
        void _VtblGap2_1();

        /// <summary>
        /// IndexerName gives the indexer its COM-side name; in C# it reads as manager[connection]
        /// and yields that connection's sharing configuration.
        /// </summary>
        [IndexerName("INetSharingConfigurationForINetConnection")]
        [DispId(6)]
        INetSharingConfiguration this[[In] [MarshalAs(UnmanagedType.Interface)] INetConnection pNetConnection] {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(7)]
        INetSharingEveryConnectionCollection EnumEveryConnection {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// SpecialName marks this as the accessor of the parameterized COM property
        /// NetConnectionProps; C# cannot express that as an ordinary property, so callers invoke
        /// the method directly with a connection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [SpecialName]
        INetConnectionProps get_NetConnectionProps([In] [MarshalAs(UnmanagedType.Interface)] INetConnection pNetConnection);
    }
}
