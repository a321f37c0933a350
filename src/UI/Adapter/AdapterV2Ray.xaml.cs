/*
 * ItemsControl listing V2RayModel profiles from a database set, with drag-and-drop handled through
 * DragDropProfile and a ConfigPing helper. The static Index holds the selected profile's Id,
 * starts at -1, and is shared by every instance. V2RayTab reads it to Find the profile it starts,
 * and clears it on delete. Setting Index raises StaticPropertyChanged for static bindings. The
 * option-click event is typed with V2RayWindow, while the SSH and proxy adapters use bool.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Effects;
using MaterialDesignThemes.Wpf;
using Microsoft.EntityFrameworkCore;
using Microsoft.Win32;
using NorbeRo.Model;
using NorbeRo.Properties;
using NorbeRo.Service;
using NorbeRo.UI.Dialog;
using NorbeRo.UI.Window;
using static NorbeRo.UI.Adapter.CommonAdapter;
using NorbeRo.Utils;
using NorbeRo.Widget;
using ToastNotifications.Messages;
using DataTable = System.Data.DataTable;
using File = System.IO.File;
using Path = System.IO.Path;

namespace NorbeRo.UI.Adapter
{
    public partial class AdapterV2Ray : ItemsControl, IAdapterProfileList<V2RayModel>, IDragDropProfileEvent
    {
        private int _lastSelectedIndex;

        private DragDropProfile _dragDropProfile;

        private ObservableCollection<V2RayModel> _items;


        public static event PropertyChangedEventHandler StaticPropertyChanged;

        /// <summary>
        /// The change callback copies each new value into ItemSelectCount, whose setter is private.
        /// </summary>
        public static readonly DependencyProperty ItemSelectCountProperty = DependencyProperty.Register(nameof(ItemSelectCount),
            typeof(int), typeof(AdapterV2Ray), new PropertyMetadata((_d, _e) => { ((AdapterV2Ray) _d).ItemSelectCount = (int) _e.NewValue; }));

        public int ItemSelectCount { get; private set; }

        private static int _index = -1;

        public static int Index
        {
            get => _index;
            set
            {
                // Each set raises StaticPropertyChanged with a null sender, even when the value is
                // unchanged.
                _index = value;
                StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(nameof(Index)));
            }
        }


        public event OnItemSelectedChangeHandler OnItemSelectedChange;

        public event OnItemOptionsClickListener<V2RayWindow> OnItemOptionsClick;

        private DbSet<V2RayModel> _dao;

        private int _selectedId = -1;

        private ConfigPing _configPing;

        public AdapterV2Ray()
        {
            InitializeComponent();
        }

        /// <summary>Shows the V2RayModel rows of the database in their saved order.</summary>
        public void LoadFromDatabase()
        {
            _dao = Defaults.DbContext.V2RayModels;
            _items = new ObservableCollection<V2RayModel>(_dao.OrderBy(p => p.Pos).ToList());
            foreach (var item in _items) item.IsSelected = item.Id == Index;
            ItemsSource = _items;
            SetValue(ItemSelectCountProperty, _items.Count(p => p.IsSelected));
        }

        private void Item_Checked(object sender, RoutedEventArgs e)
        {
            var profile = (V2RayModel) ((FrameworkElement) sender).DataContext;
            _selectedId = profile.Id;
            _lastSelectedIndex = _items.IndexOf(profile);
            Index = profile.Id;
            OnItemSelectedChange?.Invoke(true);
        }

        private void Options_Click(object sender, RoutedEventArgs e) =>
            OnItemOptionsClick?.Invoke(null, ((FrameworkElement) sender).DataContext);

        public void Add(V2RayModel profile)
        {
            profile.Pos = GetNextOrder();
            _dao.Add(profile);
            Defaults.DbContext.SaveChanges();
            _items.Add(profile);
        }

        public void Delete(V2RayModel profile)
        {
            _dao.Remove(profile);
            Defaults.DbContext.SaveChanges();
            _items.Remove(profile);
        }

        public void Clear() => _items.Clear();

        public void Update(V2RayModel profile)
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

        public V2RayModel GetSelectedItem() => _items.FirstOrDefault(p => p.Id == Index);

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
