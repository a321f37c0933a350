using System.Windows.Controls;
using NorbeRo.UI.Dialog;
using NorbeRo.Utils;
using NorbeRo.Widget;

namespace NorbeRo.UI.Tab {
    public partial class AboutTab : UserControl {
    }
}
