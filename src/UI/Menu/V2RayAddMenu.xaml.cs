using System.Windows;
using System.Windows.Controls;
using NorbeRo.Model;
using NorbeRo.UI.Adapter;
using NorbeRo.UI.Tab;
using NorbeRo.UI.Window;

namespace NorbeRo.UI.Menu {
    public partial class V2RayAddMenu : MenuItem {
    }
}
