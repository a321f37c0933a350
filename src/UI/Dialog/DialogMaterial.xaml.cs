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

        public event ClickHandler OnClick;

        public DialogMaterial()
        {
            InitializeComponent();
            _identifier = new object();
            neutral_btn.Visibility = Visibility.Collapsed;
            positive_btn.Content = "OK";
            negative_btn.Content = "Cancel";
            neutral_btn.Click += (s, e) => Close(BTN_NEUTRAL);
            negative_btn.Click += (s, e) => Close(BTN_NEGATIVE);
            positive_btn.Click += (s, e) => Close(BTN_POSITIVE);
        }

        private void Close(int which)
        {
            OnClick?.Invoke(this, which);
            DialogHost.Close(_identifier, which);
        }

        public void ShowDialog()
        {
            var text = new StackPanel();
            text.Children.Add(new TextBlock {Text = Title, FontWeight = FontWeights.Bold});
            text.Children.Add(new TextBlock {Text = Message, TextWrapping = TextWrapping.Wrap});
            view_content.Content = View ?? text;
            DialogHost.Show(this, _identifier, DialogOpenedEvent, DialogClosingEvent);
        }
    }
}
