/*
 * Settings tab with a group panel and a list box, keeping a DefaultPreferences reference.
 */
using System.Windows;
using System.Windows.Controls;
using MaterialDesignThemes.Wpf;
using NorbeRo.Utils;

namespace NorbeRo.UI.Tab {
    public partial class SettingsTab : UserControl {
        private DefaultPreferences _defaultPrefs;
    }
}
