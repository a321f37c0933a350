/*
 * ItemsControl listing SshModel profiles from a database set, with drag-and-drop handled through
 * DragDropProfile. The static Index holds the selected profile's Id, is shared by every instance
 * and by SshTab, and starts at -1 for none. Setting Index raises StaticPropertyChanged.
 * OnItemSelectedChange and OnItemOptionClick are what SshTab subscribes to for its placeholder and
 * context menu.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using MaterialDesignThemes.Wpf;
using Microsoft.EntityFrameworkCore;
using NorbeRo.Model;
using NorbeRo.Properties;
using NorbeRo.Service;
using NorbeRo.UI.Dialog;
using NorbeRo.UI.Tab;
using NorbeRo.UI.Window;
using static NorbeRo.UI.Adapter.CommonAdapter;
using NorbeRo.Utils;
using NorbeRo.Widget;
using ToastNotifications.Messages;

namespace NorbeRo.UI.Adapter
{
    public partial class AdapterSsh : ItemsControl, IAdapterProfileList<SshModel>, IDragDropProfileEvent
    {
        private int _lastSelectedIndex;

        private DbSet<SshModel> _dao;

        private DragDropProfile _dragDropProfile;

        private ObservableCollection<SshModel> _items;

        public static event PropertyChangedEventHandler StaticPropertyChanged;

        /// <summary>
        /// The change callback mirrors each new value into ItemSelectCount, which only this class
        /// can set.
        /// </summary>
        public static readonly DependencyProperty ItemSelectCountProperty =
            DependencyProperty.Register(nameof(ItemSelectCount), typeof(int), typeof(AdapterSsh),
                new PropertyMetadata((_d, _e) => { ((AdapterSsh) _d).ItemSelectCount = (int) _e.NewValue; }));

        public int ItemSelectCount { get; private set; }

        private static int _index = -1;

        public static int Index
        {
            get => _index;
            set
            {
                // Raises StaticPropertyChanged with a null sender on every set, including
                // unchanged values, so static bindings to Index refresh.
                _index = value;
                StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(nameof(Index)));
            }
        }


        public event OnItemSelectedChangeHandler OnItemSelectedChange;

        public event OnItemOptionsClickListener<bool> OnItemOptionClick;
        
        private int _selectedId = -1;

        public AdapterSsh()
        {
            InitializeComponent();
        }

        /// <summary>Shows the SshModel rows of the database in their saved order.</summary>
        public void LoadFromDatabase()
        {
            _dao = Defaults.DbContext.SshModels;
            _items = new ObservableCollection<SshModel>(_dao.OrderBy(p => p.Pos).ToList());
            foreach (var item in _items) item.IsSelected = item.Id == Index;
            ItemsSource = _items;
            SetValue(ItemSelectCountProperty, _items.Count(p => p.IsSelected));
        }

        private void Item_Checked(object sender, RoutedEventArgs e)
        {
            var profile = (SshModel) ((FrameworkElement) sender).DataContext;
            _selectedId = profile.Id;
            _lastSelectedIndex = _items.IndexOf(profile);
            Index = profile.Id;
            OnItemSelectedChange?.Invoke(true);
        }

        private void Options_Click(object sender, RoutedEventArgs e) =>
            OnItemOptionClick?.Invoke(null, ((FrameworkElement) sender).DataContext);

        public void Add(SshModel profile)
        {
            profile.Pos = GetNextOrder();
            _dao.Add(profile);
            Defaults.DbContext.SaveChanges();
            _items.Add(profile);
        }

        public void Delete(SshModel profile)
        {
            _dao.Remove(profile);
            Defaults.DbContext.SaveChanges();
            _items.Remove(profile);
        }

        public void Clear() => _items.Clear();

        public void Update(SshModel profile)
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

        public SshModel GetSelectedItem() => _items.FirstOrDefault(p => p.Id == Index);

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
