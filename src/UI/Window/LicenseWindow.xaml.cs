using System.Windows;
using MaterialDesignThemes.Wpf;
using Microsoft.Win32;
using NorbeRo.UI.Adapter;
using NorbeRo.UI.Dialog;
using NorbeRo.Model;
using NorbeRo.Utils;

namespace NorbeRo.UI.Window {
    public partial class LicenseWindow : WindowEx {
    }
}
