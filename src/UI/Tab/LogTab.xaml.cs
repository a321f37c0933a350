/*
 * Log tab that pairs an empty-state panel with a log list box and keeps an auto-scroll flag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using NorbeRo.Utils;

namespace NorbeRo.UI.Tab {
    public partial class LogTab : UserControl {
        private bool _autoScroll;
    }
}
