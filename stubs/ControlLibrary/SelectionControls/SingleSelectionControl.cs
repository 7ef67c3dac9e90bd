// Stand-in for the ControlLibrary library: a list to choose one item from, searched by typing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ControlLibrary.SelectionControls;

/// <summary>How a typed part is compared with an item's value.</summary>
public enum SearchMode {
    /// <summary>The value begins with the part.</summary>
    Begins,

    /// <summary>The value contains the part.</summary>
    Contains
}

/// <summary>
/// A list with a search box above it. The typed text is cut at PropertiesDivider into parts; an
/// item is shown when each part matches, by SearchMode and in any case, the value of one of the
/// SearchMemberPathes. "Создать" makes a new item of the list's item type whose
/// SearchMemberPathes take the parts in order, hands it to OnCreatedNew and selects it.
/// </summary>
[TemplatePart(Name = "PART_CreateNew", Type = typeof(ButtonBase))]
public class SingleSelectionControl : ListBox {
    public static readonly DependencyProperty SearchTextProperty =
        DependencyProperty.Register("SearchText", typeof(string), typeof(SingleSelectionControl),
            new PropertyMetadata(null, (d, e) => ((SingleSelectionControl)d).SetFilter()));

    static SingleSelectionControl() {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(SingleSelectionControl), new FrameworkPropertyMetadata(typeof(SingleSelectionControl)));
    }

    public SearchMode SearchMode { get; set; }

    /// <summary>The paths of the item properties the search looks at.</summary>
    public List<string> SearchMemberPathes { get; } = new List<string>();

    /// <summary>What divides the typed text into parts; null or empty keeps it whole.</summary>
    public string PropertiesDivider { get; set; }

    public string SearchText {
        get => (string)GetValue(SearchTextProperty);
        set => SetValue(SearchTextProperty, value);
    }

    /// <summary>Raised with a new item made from the typed text, before it is selected.</summary>
    public event Action<object> OnCreatedNew;

    /// <summary>Reads the items again from their source and shows those the typed text finds.</summary>
    public void ApplyFilter() {
        GetBindingExpression(ItemsSourceProperty)?.UpdateTarget();
        SetFilter();
    }

    public override void OnApplyTemplate() {
        base.OnApplyTemplate();
        if (GetTemplateChild("PART_CreateNew") is ButtonBase create) create.Click += (sender, e) => CreateNew();
    }

    string[] Parts() {
        var text = SearchText ?? "";
        var parts = string.IsNullOrEmpty(PropertiesDivider) ? new[] { text } : text.Split(new[] { PropertiesDivider }, StringSplitOptions.None);
        return parts.Select(part => part.Trim()).ToArray();
    }

    void SetFilter() {
        var parts = Parts().Where(part => part.Length > 0).ToArray();
        Items.Filter = parts.Length == 0 ? null : item => parts.All(part => SearchMemberPathes.Any(path => Match(ItemProperty.GetValue(item, path), part)));
    }

    bool Match(object value, string part) {
        var text = value?.ToString();
        if (text == null) return false;
        return SearchMode == SearchMode.Begins
            ? text.StartsWith(part, StringComparison.CurrentCultureIgnoreCase)
            : text.IndexOf(part, StringComparison.CurrentCultureIgnoreCase) >= 0;
    }

    void CreateNew() {
        var parts = Parts();
        var type = ItemProperty.ItemType(ItemsSource);
        if (parts.All(part => part.Length == 0) || type == null) return;
        var item = Activator.CreateInstance(type);
        for (int i = 0; i < parts.Length && i < SearchMemberPathes.Count; i++) {
            var property = type.GetProperty(SearchMemberPathes[i]);
            if (property != null && property.CanWrite && property.PropertyType == typeof(string) && parts[i].Length > 0) property.SetValue(item, parts[i]);
        }
        OnCreatedNew?.Invoke(item);
        SelectedItem = item;
        if (SelectedItem != null) ScrollIntoView(SelectedItem);
    }
}
