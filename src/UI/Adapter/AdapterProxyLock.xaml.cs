using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using NorbeRo.Model;
using NorbeRo.Widget;

namespace NorbeRo.UI.Adapter
{
    /// <summary>
    /// Interaction logic for AdapterProxyLock.xaml
    /// </summary>
    public partial class AdapterProxyLock : UserControl
    {
        public ObservableCollection<ProxyModel> List => _list;

        private readonly ObservableCollection<ProxyModel> _list;
    }
}
