/*
 * Multi-value converter that turns a height into a margin using only the first bound value: 30.0
 * becomes Thickness(1, 42, 1, 1), with 12 added on top and 1 on each other side.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace Rotor.Process.Analysis.View
{
    //It may have more than one source value, so we call IMultiValueConverter
    [ValueConversion(typeof(double), typeof(Thickness))]
    public class GetMarginConverter : System.Windows.Data.IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType,
               object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxes directly, so a first value that is not a double throws InvalidCastException.
            double height = (double)values[0];
            return new Thickness(1, height + 12, 1, 1);
        }

        public object[] ConvertBack(object value, Type[] targetTypes,
           object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
