/*
 * Hosts the V2Ray profile list and drives the main window's first floating action button, which
 * connects the selected profile. LoadMainTab must run before the button is clicked or hovered. It
 * copies the V2Ray and SSH service instances from CoreService into static fields and wires the
 * button handlers that read them. The selected profile is AdapterV2Ray.Index, used as a database
 * key through Find. The context menu adds Share, Edit and Remove entries for a clicked V2RayModel.
 * Edits and deletions reload through load_profile, which shows the placeholder whenever Index is
 * -1.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using MaterialDesignThemes.Wpf;
using Microsoft.Win32;
using NorbeRo.Model;
using NorbeRo.Properties;
using NorbeRo.Service;
using NorbeRo.UI.Adapter;
using NorbeRo.UI.Dialog;
using NorbeRo.UI.Window;
using NorbeRo.Utils;
using NorbeRo.Widget;
using ToastNotifications.Messages;
using Button = System.Windows.Controls.Button;
using MessageBox = System.Windows.MessageBox;
using UserControl = System.Windows.Controls.UserControl;

namespace NorbeRo.UI.Tab
{
    /// <summary>
    /// Interaction logic for V2RayTab.xaml
    /// </summary>
    public partial class V2RayTab : UserControl
    {
        /// <summary>
        /// The main window's first fab, set in LoadMainTab; both fab handlers below dereference it.
        /// </summary>
        private CustomFab _fab;
        /// <summary>
        /// Static, so every V2RayTab shares the service last assigned by LoadMainTab; it is null
        /// before that call.
        /// </summary>
        public static V2RayService V2RayService;
        public static SshService SshService;

        public V2RayTab()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            // Placeholder rule: hidden when an item is checked; when unchecked, hidden only if
            // Index is 0 and items exist. For example, unchecking with Index -1 and five items
            // shows it.
            Adapter.OnItemSelectedChange += isChecked =>
            {
                if (isChecked)
                {
                    empty_profile.Visibility = Visibility.Collapsed;
                }
                else
                {
                    if (AdapterV2Ray.Index == 0 && Adapter.Items.Count > 0)
                    {
                        empty_profile.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        empty_profile.Visibility = Visibility.Visible;
                    }
                }
            };

            // Builds a new ContextMenu on each click. Passed items come first, then Share, Edit
            // and Remove when p is a V2RayModel.
            Adapter.OnItemOptionsClick += (v, p) =>
            {
                var value = v as List<MenuItem>;
                var profile = p as V2RayModel;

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
                    contextMenu.Items.Add(MuItemShare(profile));
                    contextMenu.Items.Add(MuItemEdit(profile));
                    contextMenu.Items.Add(MuItemRemove(profile));
                }

                contextMenu.PlacementTarget = empty_profile;
                contextMenu.IsOpen = true;
            };
        }

        /// <summary>
        /// Hands the tab's options menu to its TabItemModel and shows the saved profiles.
        /// </summary>
        public void LoadTab()
        {
            ((TabItemModel) DataContext).MenuItems = new ObservableCollection<MenuItem>(optionV2Ray(null));
            load_profile();
        }

        public void LoadMainTab()
        {
            // Throws InvalidCastException if the application's main window is not a MainWindow.
            var mainWindow = (MainWindow) Application.Current.MainWindow;
            V2RayService = CoreService.V2RayService;
            SshService = CoreService.SshService;
            _fab = mainWindow.GetFab1();
            // Call this once per tab. Each call adds the handlers again with +=, and every added
            // copy runs on each click or mouse move.
            _fab.MouseMove += _fab_MouseMove;
            _fab.Click += _fab_Click;
            _fab.Visibility = Visibility.Visible;
            // Expands or collapses the fab options according to IsOptionsOpenOrNot.
            mainWindow.MenuFab.SetOptionsOpen(IsOptionsOpenOrNot());
        }


        /*
         * Func:
         * - Main menu fab 1 onclick handler
         * - Main button connect v2ray client
         */
        private void _fab_Click(object sender, RoutedEventArgs e)
        {
            // One connection at a time: V2Ray does not start while SSH is alive. While V2Ray runs,
            // the click goes on to StartService, which stops it.
            if (!V2RayService.Alive && SshService.Alive)
            {
                UtilsBase.ShowToast(this, "One connection at a time please.", 5);
                return;
            }

            // Find looks the row up by primary key, so Index must hold a profile Id. A value of -1
            // or a deleted Id gives null, which leads to the warning toast below.
            var v2RayModel = Defaults.DbContext.V2RayModels.Find(AdapterV2Ray.Index);
            if (v2RayModel != null)
            {
                V2RayService.StartService(v2RayModel, out _);
            }
            else
            {
                UtilsBase.ShowToast(this, Localization.Strings.S_No_Profile_Selected, MessageType.Warning);
            }
        }


        /*
         * - Main menu fab 1 onmousemove handler
         * - Main button change v2ray logo by inet status
         */
        private void _fab_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Until UtilsBase.ServiceInit is true the icon stays Refresh. After that it shows Stop
            // while V2Ray is alive and Play otherwise.
            if (UtilsBase.ServiceInit)
            {
                _fab.ToolTip = null;
                // With a selection the fab is always made visible. Without one it is shown again
                // only while the service runs; otherwise its visibility is left as it was.
                if (AdapterV2Ray.Index != -1)
                {
                    _fab.Visibility = Visibility.Visible;
                    _fab.ToolTip = null;
                    _fab.Kind = V2RayService.Alive ? PackIconKind.Stop : PackIconKind.Play;
                }
                else
                {
                    _fab.Kind = V2RayService.Alive ? PackIconKind.Stop : PackIconKind.Play;
                    if (V2RayService.Alive)
                    {
                        _fab.Visibility = Visibility.Visible;
                        _fab.ToolTip = null;
                    }
                }
            }
            else
            {
                _fab.Kind = PackIconKind.Refresh;
            }
        }


        /*
         * - On Option menu opened, fab 1 option expand
         */
        private bool IsOptionsOpenOrNot()
        {
            var options = new bool?[2, 2]
            {
                {false, false},
                {false, false},
            };

            for (var i = 0; i < options.GetLength(0); i++)
            {
                for (var j = 0; j < options.GetLength(1); j++)
                {
                    options[0, 0] = Settings.Default.IsTetheringNative;
                    options[0, 1] = null;
                    options[1, 0] = Settings.Default.InAppProxy;
                    options[1, 0] = Settings.Default.IsWif;
                    // The return runs on the first pass (i = 0, j = 0), so the result is true
                    // exactly when Settings.Default.IsTetheringNative is true.
                    return options[i, j] == true;
                }
            }

            return false;
        }


        /*
         * - Load profile from database by adapter
         */
        public void load_profile()
        {
            // After the reload, the placeholder depends on the static Index rather than the item
            // count, so a non-empty list with no selection still shows it.
            Adapter.LoadFromDatabase();
            empty_profile.Visibility = AdapterV2Ray.Index != -1 ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Yields All Profiles and Add New Profile only when value is null, and Reload in every
        /// case; the items are created only when the sequence is enumerated.
        /// </summary>
        private IEnumerable<MenuItem> optionV2Ray(object value)
        {
            if (value == null)
            {
                /* view all profile */
                var subMenuItem = new MenuItem();
                subMenuItem.Header = Localization.Strings.All_Profiles;
                subMenuItem.Icon = new PackIcon {Kind = PackIconKind.FormatListBulleted};
                subMenuItem.Click += (a, b) =>
                {
                    var window = new V2RayWindow();
                    window.ShowDialog();

                    // Once the modal window closes, reloads only when _selectCount() is not above
                    // zero.
                    if (!(Defaults.DbContext._selectCount() > 0))
                    {
                        load_profile();
                    }
                };
                yield return subMenuItem;

                /* add profile */
                subMenuItem = new MenuItem();
                subMenuItem.Header = Localization.Strings.Add_New_Profile;
                subMenuItem.Icon = new PackIcon {Kind = PackIconKind.Plus};
                subMenuItem.Click += (a, b) =>
                {
                    var dialog = new V2RayDialog();

                    // Reloads only after a successful save.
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
                yield return subMenuItem;
            }

            //reload
            var _subMenuItem = new MenuItem();
            _subMenuItem.Header = Localization.Strings.Reload;
            _subMenuItem.Icon = new PackIcon {Kind = PackIconKind.Refresh};
            _subMenuItem.Click += (a, b) =>
            {
                load_profile();
                UtilsBase.ShowToast(this, Localization.Strings.S_Reload_Done);
            };
            yield return _subMenuItem;
        }

        /*
        * MenuItem Share
        */
        private MenuItem MuItemShare(V2RayModel profile)
        {
            var menuItem = new MenuItem();
            menuItem.Header = Localization.Strings.Share;
            menuItem.Icon = new PackIcon {Kind = PackIconKind.ShareVariant};
            menuItem.Click += (a, i) =>
            {
                // Opens a modal QR window for the profile; no reload follows.
                var window = new V2RayQrCodeWindow(profile);
                window.ShowDialog();
            };
            return menuItem;
        }

        /*
        * MenuItem Edit
        */
        private MenuItem MuItemEdit(V2RayModel profile)
        {
            var menuItem = new MenuItem();
            menuItem.Header = Localization.Strings.Edit;
            menuItem.Icon = new PackIcon {Kind = PackIconKind.Pencil};
            menuItem.Click += (v, i) =>
            {
                // The edit dialog is fixed at 340 wide, while the add dialog above keeps its
                // default width.
                var dialog = new V2RayDialog(profile)
                {
                    Width = 340,
                };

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

        /*
        * MenuItem Remove
        */
        public MenuItem MuItemRemove(V2RayModel profile)
        {
            var menuItem = new MenuItem();
            menuItem.Header = Localization.Strings.Remove;
            menuItem.Icon = new PackIcon {Kind = PackIconKind.Delete};
            menuItem.Click += (a, i) =>
            {
                DialogMaterial dialog = new DialogMaterial
                {
                    Title = Localization.Strings.Confirm_Delete_Profile,
                    Message = string.Format(Localization.Strings.R_Confirm_Delete_Profile, profile.ProfileName),
                };

                dialog.OnClick += (dialog1, which) =>
                {
                    // Only BTN_POSITIVE (2) goes on; neutral and negative close without deleting.
                    if (which != DialogMaterial.BTN_POSITIVE)
                        return;
                    // Deletes by Id, then clears Index if it named this profile. The reload then
                    // shows the placeholder, and the fab's Find gets null instead of a removed
                    // row.
                    new V2RayDao().Delete(profile.Id);
                    if (AdapterV2Ray.Index == profile.Id)
                        AdapterV2Ray.Index = -1;
                    load_profile();
                    UtilsBase.ShowToast(this, Localization.Strings.S_Profile_Deleted);
                };
                dialog.ShowDialog();
            };
            return menuItem;
        }
    }
}
