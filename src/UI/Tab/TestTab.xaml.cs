using System.Windows.Controls;
using Microsoft.EntityFrameworkCore;
using NorbeRo.UI.Adapter;
using NorbeRo.Utils;

namespace NorbeRo.UI.Tab {
    /// <summary>
    /// TestTab.xaml 的交互逻辑
    /// </summary>
    public partial class TestTab : UserControl {
    }
}
