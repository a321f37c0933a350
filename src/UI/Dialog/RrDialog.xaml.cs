using System.Windows;
using System.Windows.Controls;
using NorbeRo.UI.Adapter;
using NorbeRo.Utils;

namespace NorbeRo.UI.Dialog {
    public partial class RrDialog : ScrollViewer {
    }
}
