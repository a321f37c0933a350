/*
 * Home tab showing IP, payload and SNI fields, proxy, SSL and SSH check boxes and a note card,
 * with config and default preference references, a CustomFab and a DialogMaterial. ProxyServer and
 * SshService are static, so every HomeTab instance and any other code share the same two objects.
 */
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using MaterialDesignThemes.Wpf;
using Microsoft.EntityFrameworkCore;
using NorbeRo.Model;
using NorbeRo.UI.Dialog;
using NorbeRo.Utils;
using NorbeRo.Widget;

namespace NorbeRo.UI.Tab {
    public partial class HomeTab : UserControl {
        private ConfigPreferences _configPref;
        private DefaultPreferences _defaultPref;

        public static Service.ProxyServer ProxyServer;
        public static Service.SshService SshService;

        private CustomFab _fab;
        private DialogMaterial _dateNotSyncDialog;
    }
}
