using System.Windows;
using System.Windows.Controls;
using MaterialDesignThemes.Wpf;
using Microsoft.Win32;
using NorbeRo.Model;
using NorbeRo.Utils;

namespace NorbeRo.UI.Dialog {
    public partial class JsonEditorDialog : UserControl {
    }
}
