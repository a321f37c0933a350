/*
 * List control for PayGenModel items, exposed through List. It reports clicks by position and
 * check changes with their index through two events.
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
    /// Interaction logic for AdapterPayGen.xaml
    /// </summary>
    public partial class AdapterPayGen : UserControl
    {
        public delegate void ClickHandler(int pos);

        public delegate void OnCheckedChangeHandler(bool check, int index);

        public ObservableCollection<PayGenModel> List => _list;

        /// <summary>
        /// Static, so every AdapterPayGen shares this index. It starts at 0, unlike the profile
        /// adapters, which start at -1.
        /// </summary>
        public static int Index { get; set; } = 0;
        private readonly ObservableCollection<PayGenModel> _list;


        private static int _index = 0;

        public event ClickHandler OnClick;
        public event OnCheckedChangeHandler OnCheckedChange;
    }
}
