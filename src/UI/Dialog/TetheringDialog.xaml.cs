/*
 * Dialog for Wi-Fi tethering. Its XAML takes an SSID, a password, a network interface and a
 * proxy-share option, and it shows a status line and a proxy list. The code keeps an ICS manager,
 * a tethering manager and default preferences. The constructor builds the components before Init
 * runs.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Threading;
using MaterialDesignThemes.Wpf;
using Microsoft.Win32;
using NorbeRo.Model;
using NorbeRo.Properties;
using NorbeRo.Utils;
using NorbeRo.Utils.Wifi;
using ToastNotifications.Messages;

namespace NorbeRo.UI.Dialog
{
    /// <summary>
    /// Interaction logic for TetheringDialog.xaml
    /// </summary>
    public partial class TetheringDialog : UserControl
    {

        public ICSManager IcsManager { get; set; }

        public DefaultPreferences DefaultPreferences { get; set; }


        public TetheringDialog()
        {
            InitializeComponent();
            Init();
        }


        private ICSManager _icsManager;

        private ITetheringManager _tetherManager;

        private DefaultPreferences _defaultPreferences;

        /// <summary>
        /// Static, so a single proxy tethering instance is shared by all dialog instances and
        /// outlives a closed dialog.
        /// </summary>
        private static ProxyTethering _proxyTethering;

        private void Init()
        {
        }
    }
}
