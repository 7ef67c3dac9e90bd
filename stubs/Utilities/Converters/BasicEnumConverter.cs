// Stand-in for the Utilities library: shows an enum value as the text its converter gives.
using System;
using System.ComponentModel;
using System.Globalization;

namespace Utilities.Converters;

/// <summary>
/// Subclasses supply ConvertToString, which both the static Convert and conversion to string use.
/// </summary>
public abstract class BasicEnumConverter<TSelf, TEnum> : TypeConverter
    where TSelf : BasicEnumConverter<TSelf, TEnum>, new()
    where TEnum : struct, Enum {
    public abstract string ConvertToString(TEnum value);

    public static string Convert(TEnum value) => new TSelf().ConvertToString(value);

    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) =>
        destinationType == typeof(string) || base.CanConvertTo(context, destinationType);

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) =>
        destinationType == typeof(string) && value is TEnum e ? ConvertToString(e) : base.ConvertTo(context, culture, value, destinationType);
}
