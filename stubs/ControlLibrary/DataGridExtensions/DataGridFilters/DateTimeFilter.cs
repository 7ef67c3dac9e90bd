// Stand-in for the ControlLibrary library: the date range filter of a FilteredDataGrid column.
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Data;
using ControlLibrary.DataGridExtensions.DataGridFilters.Filters.DateTimeFilter;

namespace ControlLibrary.DataGridExtensions.DataGridFilters;

/// <summary>
/// The header editor of a date column's filter: a check box that turns the filter on and two
/// date pickers for the first and the last day, over a DateTimeFilterViewModel. It keeps the
/// column filter's Value and the view model the same.
/// </summary>
public class DateTimeFilter : StackPanel {
    /// <summary>A date range, both days included; a bound left empty does not limit.</summary>
    public class DateTimeFilterValue {
        public DateTime? MinValue { get; set; }
        public DateTime? MaxValue { get; set; }

        internal bool Contains(DateTime? value) =>
            value != null && (MinValue == null || value.Value.Date >= MinValue.Value.Date) && (MaxValue == null || value.Value.Date <= MaxValue.Value.Date);
    }

    readonly DataGridColumnFilter filter;
    bool updating;

    public DateTimeFilter(DataGridColumnFilter filter) {
        this.filter = filter;
        Orientation = Orientation.Horizontal;

        var enabled = new CheckBox { VerticalAlignment = System.Windows.VerticalAlignment.Center };
        enabled.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsEnabled") { Source = ViewModel });
        var from = new DatePicker();
        from.SetBinding(DatePicker.SelectedDateProperty, new Binding("MinValue") { Source = ViewModel });
        var to = new DatePicker();
        to.SetBinding(DatePicker.SelectedDateProperty, new Binding("MaxValue") { Source = ViewModel });
        Children.Add(enabled);
        Children.Add(from);
        Children.Add(to);

        ViewModel.PropertyChanged += ViewModelChanged;
        filter.ValueChanged += FilterChanged;
    }

    public DateTimeFilterViewModel ViewModel { get; } = new DateTimeFilterViewModel();

    void ViewModelChanged(object sender, PropertyChangedEventArgs e) {
        if (updating) return;
        updating = true;
        filter.Value = ViewModel.IsEnabled ? new DateTimeFilterValue { MinValue = ViewModel.MinValue, MaxValue = ViewModel.MaxValue } : null;
        updating = false;
    }

    void FilterChanged(object sender, EventArgs e) {
        if (updating) return;
        updating = true;
        var range = filter.Value as DateTimeFilterValue;
        ViewModel.MinValue = range?.MinValue;
        ViewModel.MaxValue = range?.MaxValue;
        ViewModel.IsEnabled = range != null;
        updating = false;
    }
}
