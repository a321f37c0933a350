/*
 * A UserControl around an ItemsControl that exposes its SSH profiles through List. The reference
 * is readonly, but the ObservableCollection itself can still be changed.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using NorbeRo.Model;
using NorbeRo.Widget;

namespace NorbeRo.UI.Adapter
{
    /// <summary>
    /// Interaction logic for AdapterSshLock.xaml
    /// </summary>
    public partial class AdapterSshLock : UserControl
    {
        public ObservableCollection<SshModel> List => _list;

        private readonly ObservableCollection<SshModel> _list;
    }
}
