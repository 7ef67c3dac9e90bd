// Stand-in for the ControlLibrary library: a control for choosing several items of a list.
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ControlLibrary.SelectionControls;

/// <summary>
/// Two lists side by side, under the control's Content: the items to choose from (ItemsSource) and
/// the items chosen (SelectedItems). A double click on an item to choose from adds it to
/// SelectedItems; a double click on a chosen item takes it out.
/// </summary>
[TemplatePart(Name = "PART_Items", Type = typeof(ListBox))]
[TemplatePart(Name = "PART_SelectedItems", Type = typeof(ListBox))]
public class MultiSelectionControl : ContentControl {
    public static readonly DependencyProperty ItemsSourceProperty =
        DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(MultiSelectionControl));

    public static readonly DependencyProperty SelectedItemsProperty =
        DependencyProperty.Register("SelectedItems", typeof(IList), typeof(MultiSelectionControl));

    public static readonly DependencyProperty DisplayMemberPathProperty =
        DependencyProperty.Register("DisplayMemberPath", typeof(string), typeof(MultiSelectionControl));

    static MultiSelectionControl() {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(MultiSelectionControl), new FrameworkPropertyMetadata(typeof(MultiSelectionControl)));
    }

    public IEnumerable ItemsSource {
        get => (IEnumerable)GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    /// <summary>The chosen items; a list that tells of its changes (such as an ObservableCollection) shows them at once.</summary>
    public IList SelectedItems {
        get => (IList)GetValue(SelectedItemsProperty);
        set => SetValue(SelectedItemsProperty, value);
    }

    public string DisplayMemberPath {
        get => (string)GetValue(DisplayMemberPathProperty);
        set => SetValue(DisplayMemberPathProperty, value);
    }

    public override void OnApplyTemplate() {
        base.OnApplyTemplate();
        if (GetTemplateChild("PART_Items") is ListBox items) {
            items.MouseDoubleClick += (sender, e) => {
                var item = ClickedItem(items, e);
                if (item != null && SelectedItems != null && !SelectedItems.Contains(item)) SelectedItems.Add(item);
            };
        }
        if (GetTemplateChild("PART_SelectedItems") is ListBox selected) {
            selected.MouseDoubleClick += (sender, e) => {
                var item = ClickedItem(selected, e);
                if (item != null && SelectedItems != null) SelectedItems.Remove(item);
            };
        }
    }

    static object ClickedItem(ListBox list, MouseButtonEventArgs e) {
        var container = ItemsControl.ContainerFromElement(list, (DependencyObject)e.OriginalSource);
        return container == null ? null : list.ItemContainerGenerator.ItemFromContainer(container);
    }
}
