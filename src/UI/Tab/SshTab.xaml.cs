/*
 * Hosts the SSH profile list and builds the context menu for each profile. Init wires two handlers
 * on the adapter. Selection changes show or hide the empty-profile placeholder. Option clicks
 * build a ContextMenu from any supplied MenuItem list plus Edit and Remove entries for the clicked
 * SshModel. Edit and Remove both end in load_profile, which reloads the adapter from the database
 * and recomputes the placeholder. Removing the selected profile first resets the shared static
 * AdapterSsh.Index to -1, so the reload never keeps a selection that points at a deleted row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Contexts;
using System.Windows;
using System.Windows.Controls;
using MaterialDesignThemes.Wpf;
using NorbeRo.Model;
using NorbeRo.Properties;
using NorbeRo.Service;
using NorbeRo.UI.Adapter;
using NorbeRo.UI.Dialog;
using NorbeRo.UI.Window;
using NorbeRo.Utils;
using MessageBox = System.Windows.MessageBox;
using UserControl = System.Windows.Controls.UserControl;

namespace NorbeRo.UI.Tab
{
    /// <summary>
    /// Interaction logic for SshTab.xaml
    /// </summary>
    public partial class SshTab : UserControl
    {
        /// <summary>
        /// Holds the tab's TabItemModel once LoadTab has run; it stays null until then.
        /// </summary>
        private TabItemModel _tabItem = null;
        public SshTab()
        {
            // InitializeComponent must run first so that adapter_ssh and ssh_empty_profile exist
            // before Init subscribes to their events.
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            // Placeholder rule: hidden when an item is checked; when unchecked, hidden only if
            // Index is 0 and the list has items, otherwise shown. For example, unchecking with
            // Index 3 and five items shows it.
            adapter_ssh.OnItemSelectedChange += isChecked =>
            {
                if (isChecked)
                {
                    ssh_empty_profile.Visibility = Visibility.Collapsed;
                }
                else
                {
                    if (AdapterSsh.Index == 0 && adapter_ssh.Items.Count > 0)
                    {
                        ssh_empty_profile.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ssh_empty_profile.Visibility = Visibility.Visible;
                    }
                }
            };

            // v and p arrive as object. The as casts turn a wrong type into null, which only skips
            // that part of the menu, so a missing profile gives a menu with just the passed items.
            adapter_ssh.OnItemOptionClick += (v, p) =>
            {
                var value = v as List<MenuItem>;
                var profile = p as SshModel;

                var contextMenu = new ContextMenu();
                if (value != null)
                {
                    foreach (var item in value)
                    {
                        contextMenu.Items.Add(item);
                    }
                }

                if (profile != null)
                {
                    contextMenu.Items.Add(MuItemEdit(profile));
                    contextMenu.Items.Add(MuItemRemove(profile));
                }

                // The menu is anchored to the placeholder panel rather than the clicked row, and
                // it opens at once.
                contextMenu.PlacementTarget = ssh_empty_profile;
                contextMenu.IsOpen = true;
            };

            ThemeManager.ThemeHelper.CheckTheme(Resources);
        }

        public void LoadTab()
        {
            // Direct cast: a DataContext that is not a TabItemModel throws InvalidCastException,
            // while a null DataContext stores null.
            _tabItem = (TabItemModel) DataContext;
            _tabItem.MenuItems = new ObservableCollection<MenuItem>(optionSsh(null));
            load_profile();
        }


        private void load_profile()
        {
            adapter_ssh.LoadFromDatabase();
            // Here the placeholder depends only on whether the reloaded list is empty; unlike the
            // selection handler, Index plays no part.
            ssh_empty_profile.Visibility =
                adapter_ssh.Items.Count > 0 ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Yields an All Profiles entry only when value is null, and a Reload entry in every case.
        /// Being an iterator, it builds nothing until enumerated, and each enumeration creates new
        /// MenuItems and handlers.
        /// </summary>
        private IEnumerable<MenuItem> optionSsh(object value)
        {
            if (value == null)
            {
                var menuItem = new MenuItem();
                menuItem.Header = Localization.Strings.All_Profiles;
                menuItem.Icon = new PackIcon {Kind = PackIconKind.FormatListBulleted};
                menuItem.Click += (a, b) =>
                {
                    // ShowDialog blocks until the window closes, so the check below runs only
                    // after the window is gone.
                    var window = new SshWindow();
                    window.ShowDialog();

                    // With no selection (-1) the placeholder follows the item count; any other
                    // Index hides it.
                    if (AdapterSsh.Index == -1)
                    {
                        if (adapter_ssh.Items.Count > 0)
                        {
                            ssh_empty_profile.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            ssh_empty_profile.Visibility = Visibility.Visible;
                        }
                    }
                    else
                    {
                        ssh_empty_profile.Visibility = Visibility.Collapsed;
                    }
                };
                yield return menuItem;
            }

            //reload
            var subMenuItem = new MenuItem();
            subMenuItem.Header = Localization.Strings.Reload;
            subMenuItem.Icon = new PackIcon {Kind = PackIconKind.Refresh};
            subMenuItem.Click += (a, b) =>
            {
                load_profile();
                UtilsBase.ShowToast(this, Localization.Strings.S_Reload_Done);
            };
            yield return subMenuItem;
        }

        private MenuItem MuItemEdit(SshModel profile)
        {
            // The Uid carries the profile Id as a string.
            var menuItem = new MenuItem
            {
                Uid = profile.Id.ToString(),
            };

            menuItem.Header = Localization.Strings.Edit;
            menuItem.Icon = new PackIcon {Kind = PackIconKind.Pencil};
            menuItem.Click += (v, i) =>
            {
                var dialog = new SshDialog(profile)
                {
                    Width = 340,
                };

                // Reloads only after a successful save; a false result leaves the list as it was.
                dialog.OnSave += (ok) =>
                {
                    if (!ok)
                    {
                        return;
                    }

                    load_profile();
                };

                dialog.ShowDialog();
            };


            return menuItem;
        }

        private MenuItem MuItemRemove(SshModel profile)
        {
            var menuItem = new MenuItem();
            menuItem.Header = Localization.Strings.Remove;
            menuItem.Icon = new PackIcon {Kind = PackIconKind.Delete};
            menuItem.Click += (v, p) =>
            {
                DialogMaterial dialog = new DialogMaterial
                {
                    Title = Localization.Strings.Confirm_Delete_Profile,
                    Message = string.Format(Localization.Strings.R_Confirm_Delete_Profile, profile.ProfileName),
                };

                dialog.OnClick += (dialog1, which) =>
                {
                    // Any button other than BTN_POSITIVE (neutral 0, negative 1) closes the dialog
                    // without deleting.
                    if (which != DialogMaterial.BTN_POSITIVE)
                        return;
                    // Deletes by Id, then clears the static selection if it held this profile's
                    // Id. Index stores a profile Id, not a list position, so comparing it with
                    // profile.Id is the right test.
                    new SshDao().Delete(profile.Id);
                    if (AdapterSsh.Index == profile.Id)
                        AdapterSsh.Index = -1;
                    load_profile();
                    UtilsBase.ShowToast(this, Localization.Strings.S_Profile_Deleted);
                };
                dialog.ShowDialog();
            };

            return menuItem;
        }
    }
}
