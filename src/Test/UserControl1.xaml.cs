/*
 * Test control; the constructor only loads its XAML Grid.
 */
using System.Windows.Controls;

namespace NorbeRo.Test {
    public partial class UserControl1 : UserControl {
        public UserControl1() {
            InitializeComponent();
        }
    }
}
