/*
 * Main application window. InitializeComponent has to run first, because it creates the named
 * TabControl; the constructor then binds that control's ItemsSource to the TabItems collection.
 */
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using MaterialDesignThemes.Wpf;
using NorbeRo.Model;
using NorbeRo.UI.Tab;
using NorbeRo.UI.Window;
using NorbeRo.Utils;
using NorbeRo.Widget;

namespace NorbeRo {
    public partial class MainWindow : WindowEx {
        public MainWindow() {
            InitializeComponent();

            TabControl.ItemsSource = TabItems;
            start_btn.Options = ping_btn;
        }

        public ObservableCollection<TabItemModel> TabItems { get; } = new ObservableCollection<TabItemModel> {
            new TabItemModel("Home", PackIconKind.Play, typeof(HomeTab)),
            new TabItemModel("V2Ray", PackIconKind.ShareVariant, typeof(V2RayTab)),
            new TabItemModel("SSH", PackIconKind.ShareVariant, typeof(SshTab)),
            new TabItemModel("Payload generator", PackIconKind.Pencil, typeof(PayloadGenTab)),
            new TabItemModel("Log", PackIconKind.FormatListBulleted, typeof(LogTab)),
            new TabItemModel("Settings", PackIconKind.Pencil, typeof(SettingsTab)),
            new TabItemModel("About", PackIconKind.FormatListBulleted, typeof(AboutTab)),
        };

        public CustomFab MenuFab => start_btn;

        public CustomFab GetFab1() => start_btn;

        private PingerWindow _pingerWindow;
        private Thread _closeThread;
    }
}
