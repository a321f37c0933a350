/*
 * The program's own controls: text boxes, the floating action buttons and the tab control.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using MaterialDesignThemes.Wpf;
using NorbeRo.Model;
using NorbeRo.UI.Adapter;

namespace NorbeRo.Widget
{
    public class CustomTextBox : TextBox
    {
    }

    public class TextEditor : TextBox
    {
    }

    public class CustomFab : Button
    {
        private PackIconKind _kind;

        /// <summary>The control shown while the fab's options are open.</summary>
        public FrameworkElement Options { get; set; }

        public PackIconKind Kind
        {
            get => _kind;
            set
            {
                _kind = value;
                Content = value.ToString();
            }
        }

        public void SetOptionsOpen(bool open)
        {
            if (Options != null) Options.Visibility = open ? Visibility.Visible : Visibility.Collapsed;
        }
    }

    public class PingFab : Button
    {
    }

    /// <summary>
    /// Shows TabItemModel items with their AdapterTabHeader, creates each tab's content from its
    /// ContentType with the model as DataContext, and calls the content's LoadTab and LoadMainTab
    /// once, when its tab is first shown.
    /// </summary>
    public class CustomTabControl : TabControl
    {
        private readonly HashSet<TabItemModel> _loaded = new HashSet<TabItemModel>();

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            if (!(item is TabItemModel model) || !(element is TabItem tab)) return;
            model.AdapterTabHeader = model.AdapterTabHeader ?? new AdapterTabHeader(model);
            if (model.Content == null)
            {
                var content = (FrameworkElement) Activator.CreateInstance(model.ContentType);
                content.DataContext = model;
                model.Content = content;
            }
            tab.Header = model.AdapterTabHeader;
            tab.Content = model.Content;
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (!(SelectedItem is TabItemModel model) || model.Content == null || !_loaded.Add(model)) return;
            foreach (var name in new[] {"LoadTab", "LoadMainTab"})
                model.ContentType.GetMethod(name, Type.EmptyTypes)?.Invoke(model.Content, null);
        }
    }
}
