using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Rotor.CommonControls
{
    /// <summary>
    /// Keeps a view model list in step with the selected items of a list or grid that allows
    /// several selected rows (Selector.SelectedItems cannot be bound):
    /// cc:SelectedItemsBinder.Items="{Binding SelectedSamples}". The selection is copied into
    /// the list, not back.
    /// </summary>
    public static class SelectedItemsBinder
    {
        public static readonly DependencyProperty ItemsProperty =
            DependencyProperty.RegisterAttached("Items", typeof(IList), typeof(SelectedItemsBinder), new PropertyMetadata(null, OnItemsChanged));

        public static IList GetItems(DependencyObject obj)
        {
            return (IList)obj.GetValue(ItemsProperty);
        }

        public static void SetItems(DependencyObject obj, IList value)
        {
            obj.SetValue(ItemsProperty, value);
        }

        private static void OnItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var selector = (Selector)d;
            selector.SelectionChanged -= Selector_SelectionChanged;
            if (e.NewValue != null)
            {
                selector.SelectionChanged += Selector_SelectionChanged;
                CopySelection(selector);
            }
        }

        private static void Selector_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Inner lists (e.g. a combo box in a cell) raise the same routed event; only the
            // selector's own selection counts.
            if (e.OriginalSource == sender)
                CopySelection((Selector)sender);
        }

        private static void CopySelection(Selector selector)
        {
            var items = GetItems(selector);
            var selected = selector is MultiSelector ? ((MultiSelector)selector).SelectedItems : ((ListBox)selector).SelectedItems;
            items.Clear();
            foreach (var item in selected)
                items.Add(item);
        }
    }
}
