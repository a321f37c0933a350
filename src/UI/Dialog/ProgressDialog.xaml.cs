/*
 * A StackPanel-based progress dialog whose only state is a message string.
 */
using System.Windows.Controls;

namespace NorbeRo.UI.Dialog
{
    /// <summary>
    /// Interaction logic for ProgressDialog.xaml
    /// </summary>
    public partial class ProgressDialog : StackPanel
    {
        private string _message;

        public string Message { get; set; }
    }
}
