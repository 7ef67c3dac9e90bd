using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Rotor.Process.Analysis.ViewModel;
namespace Rotor.Converters
{
    /// <summary>
    /// Must-use is checked, may-use is unchecked.
    /// </summary>
    [ValueConversion(typeof(UsabilityForCalibration), typeof(bool))]
    public class UsabilityToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch ((UsabilityForCalibration)value)
            {
                case UsabilityForCalibration.HaveTo:
                    return true;
                case UsabilityForCalibration.CanBe:
                    return false;
                default:
                    // Returning null shows the three-state checkbox as indeterminate, so any value
                    // other than HaveTo or CanBe appears that way.
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            // A null value means the checkbox is indeterminate and maps back to Used, the visible
            // value shown that way; the nullable cast lets that case through instead of failing on
            // an unboxed bool.
            bool? res = (bool?) value;
            return res.HasValue
                ? res.Value
                    ? UsabilityForCalibration.HaveTo
                    : UsabilityForCalibration.CanBe
                : UsabilityForCalibration.Used;
        }
    }
}
