/*
 * The Windows network connection COM interface that INetSharingManager takes; the program passes
 * it on and calls none of its members.
 */
using System.Runtime.InteropServices;

namespace NETCONLib {
    [ComImport]
    [Guid("C08956A1-1CD3-11D1-B1C5-00805FC1270E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INetConnection {
    }
}
