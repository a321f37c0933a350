/*
 * ItemsControl listing ProxyModel profiles from a database set, with drag-and-drop handled through
 * DragDropProfile. The static Index is the selected profile for the whole process, shared by every
 * instance, and starts at -1 for none. Setting Index raises StaticPropertyChanged so that static
 * bindings refresh. Selection and option-menu clicks are reported through the two instance events.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Effects;
using MaterialDesignThemes.Wpf;
using Microsoft.EntityFrameworkCore;
using NorbeRo.Model;
using NorbeRo.Properties;
using NorbeRo.UI.Dialog;
using NorbeRo.UI.Tab;
using static NorbeRo.UI.Adapter.CommonAdapter;
using NorbeRo.UI.Window;
using NorbeRo.Utils;
using ToastNotifications.Messages;

namespace NorbeRo.UI.Adapter
{
    public partial class AdapterProxy : ItemsControl, IAdapterProfileList<ProxyModel>, IDragDropProfileEvent
    {
        private int _lastSelectedIndex;

        private DbSet<ProxyModel> _dao;

        private DragDropProfile _dragDropProfile;

        private ObservableCollection<ProxyModel> _items;


        public static event PropertyChangedEventHandler StaticPropertyChanged;

        /// <summary>
        /// Registered with a change callback that copies each new value into the CLR property
        /// ItemSelectCount, whose setter is private.
        /// </summary>
        public static readonly DependencyProperty ItemSelectCountProperty = DependencyProperty.Register(nameof(ItemSelectCount),
            typeof(int), typeof(AdapterProxy), new PropertyMetadata((_d, _e) => { ((AdapterProxy) _d).ItemSelectCount = (int) _e.NewValue; }));

        public int ItemSelectCount { get; private set; }

        private static int _index = -1;

        public static int Index
        {
            get => _index;
            // Every set raises StaticPropertyChanged with a null sender, even when the value is
            // unchanged. WPF listens to an event of this name to update bindings to static
            // properties.
            set
            {
                _index = value;
                StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(nameof(Index)));
            }
        }


        public event OnItemSelectedChangeHandler OnItemSelectedChange;

        public event OnItemOptionsClickListener<bool> OnItemOptionClick;

        private int _selectedId = -1;

        public AdapterProxy()
        {
            InitializeComponent();
        }

        /// <summary>Shows the ProxyModel rows of the database in their saved order.</summary>
        public void LoadFromDatabase()
        {
            _dao = Defaults.DbContext.ProxyModels;
            _items = new ObservableCollection<ProxyModel>(_dao.OrderBy(p => p.Pos).ToList());
            foreach (var item in _items) item.IsSelected = item.Id == Index;
            ItemsSource = _items;
            SetValue(ItemSelectCountProperty, _items.Count(p => p.IsSelected));
        }

        private void Item_Checked(object sender, RoutedEventArgs e)
        {
            var profile = (ProxyModel) ((FrameworkElement) sender).DataContext;
            _selectedId = profile.Id;
            _lastSelectedIndex = _items.IndexOf(profile);
            Index = profile.Id;
            OnItemSelectedChange?.Invoke(true);
        }

        private void Options_Click(object sender, RoutedEventArgs e) =>
            OnItemOptionClick?.Invoke(null, ((FrameworkElement) sender).DataContext);

        public void Add(ProxyModel profile)
        {
            profile.Pos = GetNextOrder();
            _dao.Add(profile);
            Defaults.DbContext.SaveChanges();
            _items.Add(profile);
        }

        public void Delete(ProxyModel profile)
        {
            _dao.Remove(profile);
            Defaults.DbContext.SaveChanges();
            _items.Remove(profile);
        }

        public void Clear() => _items.Clear();

        public void Update(ProxyModel profile)
        {
            _dao.Update(profile);
            Defaults.DbContext.SaveChanges();
        }

        public void SaveItemIndex()
        {
            for (var i = 0; i < _items.Count; i++) _items[i].Pos = i;
            Defaults.DbContext.SaveChanges();
        }

        public void SetItemIndex(int i) => Index = _items[i].Id;

        public ProxyModel GetSelectedItem() => _items.FirstOrDefault(p => p.Id == Index);

        public int GetNextOrder() => _items.Count == 0 ? 0 : _items.Max(p => p.Pos) + 1;

        public void OnSelectedChanged(int actionState)
        {
        }

        public void OnFinishDrop(int source, int target)
        {
            _items.Move(source, target);
            SaveItemIndex();
        }
    }
}
