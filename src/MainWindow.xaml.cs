/*
 * Main application window. InitializeComponent has to run first, because it creates the named
 * TabControl; the constructor then binds that control's ItemsSource to the TabItems collection.
 */
using System.Threading;
using System.Windows;
using MaterialDesignThemes.Wpf;
using NorbeRo.Manager;
using NorbeRo.Model;
using NorbeRo.UI.Window;
using NorbeRo.Utils;

namespace NorbeRo {
    public partial class MainWindow : WindowEx {
        public MainWindow() {
            InitializeComponent();

            TabControl.ItemsSource = TabItems;
        }

        private PingerWindow _pingerWindow;
        private Thread _closeThread;
    }
}
