using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;

namespace Rotor.Converters
{
    /// <summary>
    /// Shows a stored status number (or an enum value) as the text of the enum given as the
    /// ConverterParameter, e.g. {x:Type enums:ResultStatus}; the text comes from the enum's own
    /// TypeConverter.
    /// </summary>
    public class EnumTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var enumType = parameter as Type;
            if (value == null || enumType == null) return value;
            object enumValue = Enum.ToObject(enumType, value);
            return TypeDescriptor.GetConverter(enumType).ConvertToString(null, culture, enumValue);
        }

        /// <summary>
        /// One-way only.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
