/*
 * ItemsControl listing ProxyModel profiles from a database set, with drag-and-drop handled through
 * DragDropProfile. The static Index is the selected profile for the whole process, shared by every
 * instance, and starts at -1 for none. Setting Index raises StaticPropertyChanged so that static
 * bindings refresh. Selection and option-menu clicks are reported through the two instance events.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Effects;
using MaterialDesignThemes.Wpf;
using Microsoft.EntityFrameworkCore;
using NorbeRo.Components;
using NorbeRo.Model;
using NorbeRo.Properties;
using NorbeRo.UI.Dialog;
using NorbeRo.UI.Tab;
using CommonAdapter;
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
    }
}
