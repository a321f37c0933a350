/*
 * Window for exporting a configuration with a name, lock options for payload, SSL, proxy, replacer
 * and SSH, a hardware-id option, Wi-Fi and expiry options and a note. It keeps proxy and SSH
 * adapters and EF Core sets, plus hardware-id and expiry strings.
 */
using System.Management;
using System.Windows;
using System.Windows.Controls;
using MaterialDesignThemes.Wpf;
using Microsoft.EntityFrameworkCore;
using Microsoft.Win32;
using NorbeRo.UI.Adapter;
using NorbeRo.UI.Dialog;
using NorbeRo.Model;
using NorbeRo.Utils;

namespace NorbeRo.UI.Window {
    public partial class ExportConfigWindow : WindowEx {
        private AdapterProxyLock _adapterProxyLock;
        private AdapterSshLock _adapterSshLock;
        private DbSet<ProxyModel> _proxyDao;
        private DbSet<SshModel> _sshDao;
        private string _hwids;
        private string _dateExpire;
        private ConfigPreferences _configPrefs;
    }
}
