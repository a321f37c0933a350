using System.Windows;
using System.Windows.Controls;
using NorbeRo.Model;
using NorbeRo.UI.Adapter;
using NorbeRo.UI.Window;
using NorbeRo.Utils;
using ZXing;
using Window = System.Windows.Window;

namespace NorbeRo.UI.Menu {
    public partial class AdapterShareMenu : ContextMenu {
    }
}
