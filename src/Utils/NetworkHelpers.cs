/*
 * Helpers that VpnService, ProxyServer and AdapterV2Ray keep as fields, the base of the proxy's
 * handlers and the theme check that SshTab calls.
 */
namespace NorbeRo.Utils
{
    public class NetworkManagement
    {
    }

    public class NtpUdpClient
    {
    }

    public class HostResolver
    {
    }

    public class ConfigPing
    {
    }

    /// <summary>Base of the proxy's connection handlers.</summary>
    public abstract class BaseThread
    {
    }

    public static class ThemeManager
    {
        public static class ThemeHelper
        {
            /// <summary>The program ships one theme, so there is nothing to swap in.</summary>
            public static void CheckTheme(System.Windows.ResourceDictionary resources)
            {
            }
        }
    }
}
