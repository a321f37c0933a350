/*
 * Dialog with source and result text boxes, holding a host string field.
 */
using System.Windows;
using System.Windows.Controls;
using NorbeRo.Utils;

namespace NorbeRo.UI.Dialog {
    public partial class HostToIpDialog : Grid {
        private string _hostFinal;
    }
}
