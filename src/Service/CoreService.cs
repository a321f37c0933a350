using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace NorbeRo.Service
{
    /// <summary>
    /// Static holder for the shared service instances and an IsAlive flag. StaticPropertyChanged
    /// lets WPF bindings observe static properties. The service fields are typed as object.
    /// </summary>
    public static class CoreService
    {
        public static bool IsAlive {
            get => _isAlive;
            set {
                _isAlive = value;
                StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(nameof(IsAlive)));
            }
        }

        private static bool _isAlive;

        public static event PropertyChangedEventHandler StaticPropertyChanged;

        private static object _proxyService;
        private static object _sshService;
        private static object _v2RayService;
        private static object _vpnService;

        public static V2RayService V2RayService {
            get => (V2RayService) _v2RayService;
            set => _v2RayService = value;
        }

        public static SshService SshService {
            get => (SshService) _sshService;
            set => _sshService = value;
        }
    }
}
