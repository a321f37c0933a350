/*
 * The program's windows that have no XAML of their own.
 */
using System.Windows;
using System.Windows.Controls;
using NorbeRo.Model;
using NorbeRo.UI.Adapter;
using NorbeRo.UI.Dialog;
using NorbeRo.Utils;
using ZXing;
using ZXing.Common;

namespace NorbeRo.UI.Window
{
    /// <summary>Base of the program's windows.</summary>
    public class WindowEx : System.Windows.Window
    {
        public WindowEx()
        {
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // The main window never owns itself, and windows created before it has loaded get no
            // owner.
            if (Application.Current?.MainWindow != this && Application.Current?.MainWindow?.IsLoaded == true)
                Owner = Application.Current.MainWindow;
        }
    }

    /// <summary>Lists every V2Ray profile; also the base of the V2Ray editor windows.</summary>
    public class V2RayWindow : WindowEx
    {
        public V2RayWindow()
        {
            Title = Localization.Strings.All_Profiles;
            Width = 360;
            Height = 480;
            var adapter = new AdapterV2Ray();
            // The list is read from the database when the window is built.
            adapter.LoadFromDatabase();
            Content = new ScrollViewer {Content = adapter};
        }
    }

    /// <summary>Lists every SSH profile and offers adding one through SshDialog.</summary>
    public class SshWindow : WindowEx
    {
        public SshWindow()
        {
            Title = Localization.Strings.All_Profiles;
            Width = 360;
            Height = 480;
            var adapter = new AdapterSsh();
            adapter.LoadFromDatabase();
            var add = new Button {Content = Localization.Strings.Add_New_Profile};
            add.Click += (s, e) =>
            {
                // A fresh SshModel opens the dialog for a new profile.
                var dialog = new SshDialog(new SshModel()) {Width = 340};
                dialog.OnSave += ok =>
                {
                    // The list is read again only after a save; a cancel leaves it as it was.
                    if (ok) adapter.LoadFromDatabase();
                };
                dialog.ShowDialog();
            };
            var panel = new DockPanel();
            // The button is docked to the top; the ScrollViewer, added last, fills the rest
            // because a DockPanel fills with its last child by default.
            DockPanel.SetDock(add, Dock.Top);
            panel.Children.Add(add);
            panel.Children.Add(new ScrollViewer {Content = adapter});
            Content = panel;
        }
    }

    public class PingerWindow : WindowEx
    {
    }

    /// <summary>Shows the profile's share link as a QR code.</summary>
    public class V2RayQrCodeWindow : WindowEx
    {
        public V2RayQrCodeWindow(V2RayModel profile)
        {
            Title = profile.ProfileName;
            SizeToContent = SizeToContent.WidthAndHeight;
            // The link is built once, so later changes to the profile do not reach this window.
            var link = ShareLink.FromProfile(profile);
            // The 300 by 300 code has a one-module margin, and the Image below is fixed to the
            // same size.
            var writer = new ZXing.Presentation.BarcodeWriter
            {
                Format = BarcodeFormat.QR_CODE, Options = new EncodingOptions {Width = 300, Height = 300, Margin = 1}
            };
            var panel = new StackPanel();
            panel.Children.Add(new Image {Source = writer.Write(link), Width = 300, Height = 300});
            // Read-only but selectable, so the link can be copied as text.
            panel.Children.Add(new TextBox {Text = link, IsReadOnly = true, Width = 300, TextWrapping = TextWrapping.Wrap});
            Content = panel;
        }
    }
}
