/*
 * Shows toast messages over a given element through the ToastNotifications library, with the
 * message type choosing which Show call is used and three seconds as the default time; it also
 * holds the flag that App sets once its services exist.
 */
using System;
using System.Windows;
using ToastNotifications;
using ToastNotifications.Messages;

namespace NorbeRo.Utils
{
    public enum MessageType
    {
        Information,
        Success,
        Warning,
        Error
    }

    public static class UtilsBase
    {
        /// <summary>True once App has created the services.</summary>
        public static bool ServiceInit { get; set; }

        public static void ShowToast(UIElement element, string message) =>
            ShowToast(element, message, MessageType.Information);

        /// <summary>
        /// Uses the information style, with the caller's time in seconds.
        /// </summary>
        public static void ShowToast(UIElement element, string message, int seconds) =>
            ShowToast(element, message, MessageType.Information, seconds);

        public static void ShowToast(UIElement element, string message, MessageType type, int seconds = 3)
        {
            var notifier = new Notifier(element, TimeSpan.FromSeconds(seconds));
            switch (type)
            {
                case MessageType.Success: notifier.ShowSuccess(message); break;
                case MessageType.Warning: notifier.ShowWarning(message); break;
                case MessageType.Error: notifier.ShowError(message); break;
                // Information and any value outside the enum land here.
                default: notifier.ShowInformation(message); break;
            }
        }
    }
}
