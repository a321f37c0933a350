using System.Windows;
using System.Windows.Controls;
using MaterialDesignThemes.Wpf;
using Microsoft.EntityFrameworkCore;
using NorbeRo.Model;
using NorbeRo.UI.Dialog;
using NorbeRo.UI.Tab;
using NorbeRo.UI.Window;

namespace NorbeRo.UI.Menu {
    public partial class HomeExtraMenu : MenuItem {
    }
}
