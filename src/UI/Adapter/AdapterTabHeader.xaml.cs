using System.Windows;
using System.Windows.Controls;
using MaterialDesignThemes.Wpf;

namespace NorbeRo.UI.Adapter {
    public partial class AdapterTabHeader : StackPanel {
    }
}
