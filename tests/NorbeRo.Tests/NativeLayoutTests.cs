using System.Net;
using System.Runtime.InteropServices;
using NorbeRo.Utils;
using Xunit;

namespace NorbeRo.Tests
{
    public class NativeLayoutTests
    {
        // The interop interfaces are type-identified, so the test looks them up by name.
        private static int Slot(string type, string property) => Marshal.GetComSlotForMethodInfo(
            typeof(Iphlpapi).Assembly.GetType("NETCONLib." + type).GetProperty(property).GetGetMethod());

        [Fact]
        public void SharingInterfacesCallTheirNativeSlots()
        {
            // Dual interfaces: slots 0-6 are IUnknown and IDispatch, then the members by DispId.
            Assert.Equal(9, Slot("INetConnectionProps", "DeviceName"));
            Assert.Equal(10, Slot("INetSharingManager", "INetSharingConfigurationForINetConnection"));
        }

        [Fact]
        public void LoopbackIsInNetworkOrder()
        {
            Assert.Equal("127.0.0.1", new IPAddress(Iphlpapi.IN_ADDR.INADDR_LOOPBACK.S_addr).ToString());
        }
    }
}
