using System.Windows;
using System.Windows.Controls;
using NorbeRo.UI.Dialog;
using NorbeRo.UI.Window;
using NorbeRo.Utils;

namespace NorbeRo.UI.Menu {
    public partial class AboutMenu : MenuItem {
    }
}
