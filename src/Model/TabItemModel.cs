/*
 * Holds the bindable state of one tab: menu items, a header adapter, a content object with its
 * Type, a content title, and flags for checkability and for keeping content. Writable properties
 * pass new values through SetProperty; Title and HeaderIcon only expose readonly fields and have
 * no setters.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using MaterialDesignThemes.Wpf;
using NorbeRo.UI.Adapter;

namespace NorbeRo.Model {
    public class TabItemModel : ViewModelBase {
        public TabItemModel(string title, PackIconKind headerIcon, Type contentType, bool keepContent = true) {
            _title = title;
            _headerIcon = headerIcon;
            ContentType = contentType;
            KeepContent = keepContent;
            MenuItems = new ObservableCollection<MenuItem>();
        }

        public ObservableCollection<MenuItem> MenuItems {
            get => _menuItems;
            set => SetProperty(ref _menuItems, value);
        }

        /// <summary>
        /// The setter is private, so only code inside this class can change KeepContent.
        /// </summary>
        public bool KeepContent {
            get => _keepContent;
            private set => SetProperty(ref _keepContent, value);
        }

        public string Title {
            get => _title;
        }

        public string ContentTitle {
            get => _contentTitle;
            set {
                SetProperty(ref _contentTitle, value);
                OnPropertyChanged(nameof(ContentTitle));
            }
        }

        public AdapterTabHeader AdapterTabHeader {
            get => _adapterTabHeader;
            set => SetProperty(ref _adapterTabHeader, value);
        }

        public Type ContentType {
            get => _contentType;
            set => SetProperty(ref _contentType, value);
        }

        private Type _contentType;
        private object _content;
        private AdapterTabHeader _adapterTabHeader;
        private string _contentTitle;
        private bool _keepContent;
        private ObservableCollection<MenuItem> _menuItems;
        /// <summary>
        /// Readonly, so it can only be assigned in a field initializer or constructor; Title just
        /// returns it.
        /// </summary>
        private readonly string _title;
        private readonly PackIconKind _headerIcon;
        private bool _checkable;

        public PackIconKind HeaderIcon {
            get => _headerIcon;
        }

        public bool Checkable {
            get => _checkable;
            set => SetProperty(ref _checkable, value);
        }

        public object Content {
            get => _content;
            set => SetProperty(ref _content, value);
        }
    }
}
