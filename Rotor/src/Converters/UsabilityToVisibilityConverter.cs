/*
 * One-way binding converter that hides an element for UsabilityForCalibration.No and shows it for
 * every other value.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Rotor.Process.Analysis.ViewModel;
using Rotor.Properties;

namespace Rotor.Converters
{
    [ValueConversion(typeof(UsabilityForCalibration), typeof(Visibility))]
    public class UsabilityToVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The unboxing cast throws if the bound value is null or not this enum. Collapsed,
            // unlike Hidden, also frees the element's layout space.
            if ((UsabilityForCalibration) value ==UsabilityForCalibration.No)
                return Visibility.Collapsed;
            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only OneWay or OneTime bindings can use this converter.
            throw new NotSupportedException();
        }

        #endregion
    }
}
