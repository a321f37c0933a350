// Stand-in for the ToastNotifications package, which no registry here serves: only the members
// this program calls. A Notifier shows each message in a popup over the element for some seconds.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;

namespace ToastNotifications
{
    public class Notifier
    {
        private readonly UIElement _target;
        private readonly TimeSpan _lifetime;

        /// <summary>
        /// Unlike the package's Notifier, which is built from a configuration action, this takes
        /// target and lifetime directly, and each Show opens its own centered popup instead of a
        /// stacked toast.
        /// </summary>
        public Notifier(UIElement target, TimeSpan lifetime)
        {
            _target = target;
            _lifetime = lifetime;
        }

        internal void Show(string message, Brush background)
        {
            var popup = new Popup
            {
                PlacementTarget = _target, Placement = PlacementMode.Center, AllowsTransparency = true,
                Child = new Border
                {
                    Background = background, Padding = new Thickness(12, 8, 12, 8),
                    Child = new TextBlock {Text = message, Foreground = Brushes.White}
                },
                IsOpen = true
            };
            var timer = new DispatcherTimer {Interval = _lifetime};
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                popup.IsOpen = false;
            };
            timer.Start();
        }
    }
}

namespace ToastNotifications.Messages
{
    public static class NotifierExtensions
    {
        public static void ShowInformation(this Notifier notifier, string message) =>
            notifier.Show(message, Brushes.SteelBlue);

        public static void ShowSuccess(this Notifier notifier, string message) =>
            notifier.Show(message, Brushes.SeaGreen);

        public static void ShowWarning(this Notifier notifier, string message) =>
            notifier.Show(message, Brushes.DarkOrange);

        public static void ShowError(this Notifier notifier, string message) =>
            notifier.Show(message, Brushes.Firebrick);
    }
}
