// Stand-in for the MaterialDesignThemes package, which no registry here serves: only the members
// this program calls. DialogHost.Show opens its content in a modal window over the main window.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://materialdesigninxaml.net/winfx/xaml/themes", "MaterialDesignThemes.Wpf")]

namespace MaterialDesignThemes.Wpf
{
    public enum PackIconKind
    {
        Delete, FormatListBulleted, Pencil, Play, Plus, Refresh, ShareVariant, Stop
    }

    public class PackIcon : Control
    {
        public PackIconKind Kind { get; set; }
    }

    public class Card : ContentControl
    {
    }

    public class DialogOpenedEventArgs : EventArgs
    {
    }

    public class DialogClosingEventArgs : EventArgs
    {
        public object Parameter { get; internal set; }
    }

    public delegate void DialogOpenedEventHandler(object sender, DialogOpenedEventArgs eventArgs);

    public delegate void DialogClosingEventHandler(object sender, DialogClosingEventArgs eventArgs);

    public class DialogHost : ContentControl
    {
        private static readonly Dictionary<object, (Window Window, DialogClosingEventArgs Args)> OpenDialogs =
            new Dictionary<object, (Window, DialogClosingEventArgs)>();

        public static Task<object> Show(object content, object identifier,
            DialogOpenedEventHandler openedEventHandler, DialogClosingEventHandler closingEventHandler)
        {
            var key = identifier ?? content;
            var args = new DialogClosingEventArgs();
            var window = new Window
            {
                Content = content, SizeToContent = SizeToContent.WidthAndHeight,
                WindowStyle = WindowStyle.ToolWindow, Owner = Application.Current?.MainWindow
            };
            window.ContentRendered += (s, e) => openedEventHandler?.Invoke(window, new DialogOpenedEventArgs());
            window.Closing += (s, e) => closingEventHandler?.Invoke(window, args);
            OpenDialogs[key] = (window, args);
            // This stub blocks here until the window closes, so the returned task is already
            // complete; the library instead shows the content inside a loaded DialogHost in the
            // visual tree and returns a task that completes when the dialog closes.
            window.ShowDialog();
            OpenDialogs.Remove(key);
            window.Content = null;
            return Task.FromResult(args.Parameter);
        }

        public static void Close(object identifier, object parameter)
        {
            if (identifier == null || !OpenDialogs.TryGetValue(identifier, out var dialog)) return;
            dialog.Args.Parameter = parameter;
            dialog.Window.Close();
        }
    }
}
