using System.Windows;
using System.Windows.Controls;
using NorbeRo.Utils;
using MaterialDesignThemes.Wpf;

namespace NorbeRo.UI.Dialog {
    public partial class DialogHwid : Grid {
    }
}
