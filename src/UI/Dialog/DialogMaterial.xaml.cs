/*
 * Holds the settings of a material-style dialog: title, message, optional custom view, open and
 * closing handlers, and whether clicking away closes it. Button presses are reported through
 * ClickHandler with one of the three BTN constants, and the profile tabs delete only on
 * BTN_POSITIVE.
 */
using System.Windows;
using System.Windows.Controls;
using MaterialDesignThemes.Wpf;

namespace NorbeRo.UI.Dialog
{
    /// <summary>
    /// Interaction logic for DialogMaterial.xaml
    /// </summary>
    public partial class DialogMaterial : UserControl
    {
        public delegate void ClickHandler(DialogMaterial dialog, int which);

        /// <summary>
        /// These values are passed as which to ClickHandler, one for each button.
        /// </summary>
        public const int BTN_NEUTRAL = 0;
        public const int BTN_NEGATIVE = 1;
        public const int BTN_POSITIVE = 2;

        public string Title { get; set; }
        public string Message { get; set; }
        public UIElement View { get; set; }
        public DialogOpenedEventHandler DialogOpenedEvent { get; set; }
        public DialogClosingEventHandler DialogClosingEvent { get; set; }
        public bool CloseOnClickAway { get; set; }

        private string _title;
        private string _message;
        private UIElement _view;
        private DialogOpenedEventHandler _dialogOpenedEvent;
        private DialogClosingEventHandler _dialogClosingEvent;
        private bool _closeOnClickAway;

        private readonly object _identifier;
    }
}
