// Stand-in for the Utilities library: value converter helpers.
using System;
using System.Globalization;
using System.Windows.Data;

namespace Utilities.Converters;

public static class Shugar {
    /// <summary>The value as a bool; a parameter that reads as false inverts it.</summary>
    public static bool GetBoolValue(object value, object parameter, CultureInfo culture) {
        bool result = value != null && System.Convert.ToBoolean(value, culture);
        return parameter == null || System.Convert.ToBoolean(parameter, culture) ? result : !result;
    }
}

/// <summary>Shows an enum value as its number, and back.</summary>
public class EnumToIntConverter<TEnum> : IValueConverter where TEnum : struct, Enum {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
        value == null ? null : System.Convert.ToInt32(value, culture);

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        value == null ? null : Enum.ToObject(typeof(TEnum), System.Convert.ToInt32(value, culture));
}
