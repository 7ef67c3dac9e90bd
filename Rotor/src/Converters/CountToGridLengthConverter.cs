/*
 * Maps an item count to a grid size: zero, or any value that is not an int, gives a zero-size row
 * or column, and any other int (negatives included) gives one star share.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Rotor.Converters
{
    public class CountToGridLengthConverter : IValueConverter
    {

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int count = 0;
            if (value is int) count = (int)value;

            if (count == 0) return new GridLength(0);
            else return new GridLength(1, GridUnitType.Star);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
