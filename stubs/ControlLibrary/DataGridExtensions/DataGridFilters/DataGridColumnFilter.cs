// Stand-in for the ControlLibrary library: the filter of one column of a FilteredDataGrid.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace ControlLibrary.DataGridExtensions.DataGridFilters;

/// <summary>
/// Which rows one column lets through, by the value of the item property the column shows.
/// Value null lets every row through; a DateTimeFilter.DateTimeFilterValue keeps the rows whose
/// date lies in its range; a text keeps the rows whose value contains it, in any case; any other
/// value keeps the rows whose value equals it.
/// </summary>
public class DataGridColumnFilter {
    object value;

    internal DataGridColumnFilter(DataGridColumn column, string propertyName, Type propertyType) {
        Column = column;
        PropertyName = propertyName;
        PropertyType = propertyType;
    }

    public DataGridColumn Column { get; }

    /// <summary>The path of the item property the column shows.</summary>
    public string PropertyName { get; }

    /// <summary>The type of that property; null when the items do not tell it.</summary>
    public Type PropertyType { get; }

    /// <summary>The editor shown in the column header: a DateTimeFilter for a date column, else a text box.</summary>
    public FrameworkElement FilterControl { get; internal set; }

    public object Value {
        get => value;
        set {
            this.value = value;
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public event EventHandler ValueChanged;

    internal bool IsActive => value != null && !(value is string text && text.Length == 0);

    internal bool Matches(object item) {
        if (!IsActive) return true;
        object itemValue = ItemProperty.GetValue(item, PropertyName);
        switch (value) {
            case DateTimeFilter.DateTimeFilterValue range:
                return range.Contains(itemValue as DateTime?);
            case string text:
                return itemValue != null && Convert.ToString(itemValue, CultureInfo.CurrentCulture).IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0;
            default:
                return Equals(value, itemValue);
        }
    }
}
