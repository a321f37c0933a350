/*
 * Test window whose constructor only loads its XAML, an empty Grid.
 */
using MaterialDesignThemes.Wpf;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;
using System.Windows.Threading;
using NorbeRo.Model;

namespace NorbeRo.Test {
    public partial class Window1 : Window {
        public Window1() {
            InitializeComponent();
        }
    }
}
