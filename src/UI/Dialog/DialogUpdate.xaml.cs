using MaterialDesignThemes.Wpf;
using NorbeRo.Model;
using NorbeRo.Utils;
using System.Windows;
using System.Windows.Controls;

namespace NorbeRo.UI.Dialog {
    public partial class UpdateDialog : UserControl {
    }
}
