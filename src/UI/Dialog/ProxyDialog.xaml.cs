using MaterialDesignThemes.Wpf;
using NorbeRo.Model;
using System.Windows;
using System.Windows.Controls;

namespace NorbeRo.UI.Dialog {
    public partial class ProxyDialog : ScrollViewer {
    }
}
