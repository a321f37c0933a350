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
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using MaterialDesignThemes.Wpf;
using Microsoft.EntityFrameworkCore;
using NorbeRo.Components;
using NorbeRo.Model;
using NorbeRo.Properties;
using NorbeRo.Service;
using NorbeRo.UI.Dialog;
using NorbeRo.UI.Tab;
using NorbeRo.UI.Window;
using CommonAdapter;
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
    }
}
