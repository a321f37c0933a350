using System.Windows;
using System.Windows.Controls;
using MaterialDesignThemes.Wpf;
using NorbeRo.Model;

namespace NorbeRo.UI.Adapter {
    public partial class AdapterTabHeader : StackPanel {
        /// <summary>Shows the tab's title; the toggle opens the tab's MenuItems.</summary>
        public AdapterTabHeader(TabItemModel model) {
            InitializeComponent();
            Orientation = Orientation.Horizontal;
            TextBlock.Text = model.Title;
            ToggleButton.Content = "⋮";
            var menu = new ContextMenu {PlacementTarget = ToggleButton};
            ToggleButton.Click += (s, e) => {
                ToggleButton.IsChecked = false;
                if (model.MenuItems == null || model.MenuItems.Count == 0) return;
                menu.ItemsSource = model.MenuItems;
                menu.IsOpen = true;
            };
        }
    }
}
