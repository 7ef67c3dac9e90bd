// Stand-in for the ControlLibrary library: what the date filter of a grid column is set to.
using System;
using System.ComponentModel;

namespace ControlLibrary.DataGridExtensions.DataGridFilters.Filters.DateTimeFilter;

/// <summary>Whether a date filter is on, and its first and last day (null: not limited).</summary>
public class DateTimeFilterViewModel : INotifyPropertyChanged {
    bool isEnabled;
    DateTime? minValue;
    DateTime? maxValue;

    public bool IsEnabled {
        get => isEnabled;
        set {
            isEnabled = value;
            OnPropertyChanged(nameof(IsEnabled));
        }
    }

    public DateTime? MinValue {
        get => minValue;
        set {
            minValue = value;
            OnPropertyChanged(nameof(MinValue));
        }
    }

    public DateTime? MaxValue {
        get => maxValue;
        set {
            maxValue = value;
            OnPropertyChanged(nameof(MaxValue));
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    void OnPropertyChanged(string propertyName) {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
