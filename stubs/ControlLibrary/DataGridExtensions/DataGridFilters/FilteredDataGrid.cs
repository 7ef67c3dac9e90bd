// Stand-in for the ControlLibrary library: a data grid whose columns filter its rows.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace ControlLibrary.DataGridExtensions.DataGridFilters;

/// <summary>
/// A data grid that gives each column a filter, edited in the column header, and shows only the
/// rows every filter lets through. A column's filter is made once the grid is loaded (or when the
/// column is added later) and is then announced by FilterRegistered, whose handlers may preset its
/// Value. Each later change of a filter's Value filters the rows again and raises FilterApplied.
/// </summary>
public class FilteredDataGrid : DataGrid {
    readonly List<DataGridColumnFilter> filters = new List<DataGridColumnFilter>();
    bool registering;

    public FilteredDataGrid() {
        Loaded += (sender, e) => RegisterFilters();
        Columns.CollectionChanged += ColumnsChanged;
    }

    public event Action<DataGridColumnFilter> FilterRegistered;

    public event EventHandler FilterApplied;

    /// <summary>The filters of the columns, in the order they were made.</summary>
    public IEnumerable<DataGridColumnFilter> Filters => filters;

    /// <summary>Gives keyboard focus to the cell of the column at that index in the selected row (the first row when none is selected).</summary>
    public void SetFocusToDataGridCell(int columnIndex) {
        if (Items.Count == 0 || columnIndex < 0 || columnIndex >= Columns.Count) return;
        var item = SelectedItem ?? Items[0];
        var column = Columns[columnIndex];
        ScrollIntoView(item, column);
        UpdateLayout();
        CurrentCell = new DataGridCellInfo(item, column);
        var cell = column.GetCellContent(item)?.Parent as DataGridCell;
        if (cell != null) {
            cell.Focus();
        } else {
            Focus();
        }
    }

    void ColumnsChanged(object sender, NotifyCollectionChangedEventArgs e) {
        if (e.Action == NotifyCollectionChangedAction.Reset || e.OldItems != null) {
            if (filters.RemoveAll(filter => !Columns.Contains(filter.Column)) > 0) ApplyFilters();
        }
        if (IsLoaded) RegisterFilters();
    }

    void RegisterFilters() {
        foreach (var column in Columns.ToList()) {
            if (filters.Any(filter => filter.Column == column)) continue;
            var propertyName = column.SortMemberPath;
            if (string.IsNullOrEmpty(propertyName)) propertyName = ((column as DataGridBoundColumn)?.Binding as Binding)?.Path?.Path;
            if (string.IsNullOrEmpty(propertyName)) continue;

            var filter = new DataGridColumnFilter(column, propertyName, ItemProperty.PathType(ItemProperty.ItemType(ItemsSource), propertyName));
            filter.FilterControl = MakeFilterControl(filter);
            var title = column.Header;
            column.Header = null;
            var header = new StackPanel();
            header.Children.Add(new ContentControl { Content = title });
            header.Children.Add(filter.FilterControl);
            column.Header = header;
            filter.ValueChanged += (o, e) => FilterChanged();
            filters.Add(filter);

            registering = true;
            FilterRegistered?.Invoke(filter);
            registering = false;
        }
    }

    static FrameworkElement MakeFilterControl(DataGridColumnFilter filter) {
        var type = filter.PropertyType;
        if (type == typeof(DateTime) || type == typeof(DateTime?)) return new DateTimeFilter(filter);
        var text = new TextBox();
        text.TextChanged += (sender, e) => filter.Value = text.Text;
        filter.ValueChanged += (sender, e) => {
            var value = filter.Value as string ?? "";
            if (text.Text != value) text.Text = value;
        };
        return text;
    }

    void FilterChanged() {
        ApplyFilters();
        if (!registering) FilterApplied?.Invoke(this, EventArgs.Empty);
    }

    void ApplyFilters() {
        CommitEdit(DataGridEditingUnit.Row, true);
        Items.Filter = filters.Any(filter => filter.IsActive) ? item => filters.All(filter => filter.Matches(item)) : null;
    }
}
