using System.Windows;
using System.Windows.Controls;
using Microsoft.EntityFrameworkCore;
using Microsoft.Win32;
using NorbeRo.Model;
using NorbeRo.UI.Adapter;
using NorbeRo.Utils;

namespace NorbeRo.UI.Menu {
    public partial class V2RayMoreMenu : MenuItem {
    }
}
