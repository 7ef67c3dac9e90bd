/*
 * Converts a bool into a WPF grid row or column size, for one-way bindings only. The bool is read
 * by Shugar.GetBoolValue from the value, parameter and culture. True gives an Auto size and false
 * gives zero.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Utilities.Converters;

namespace Rotor.Converters
{
    [ValueConversion(typeof(bool), typeof(GridLength))]
    public class BoolToGridAutoLengthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var isConvert = Shugar.GetBoolValue(value, parameter, culture);
            if (isConvert)
                return new GridLength(1, GridUnitType.Auto);
            else
                return new GridLength(0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only the bool-to-size direction is supported.
            throw new NotSupportedException();
        }
    }
}
