// Stand-in for the MethodicDescriptionLib library: gives the display text of a reagent type,
// from an E_ReagentType or from the number stored in Reagents.Type.
using System;
using System.ComponentModel;
using System.Globalization;

namespace MethodicDescriptionLib;

public class E_ReagentTypeTypeConverter : TypeConverter {
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) =>
        destinationType == typeof(string) || base.CanConvertTo(context, destinationType);

    /// <summary>Diluent and Enzyme give their text; a number no type has gives the number.</summary>
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
        if (destinationType == typeof(string) && (value is int || value is E_ReagentType)) {
            switch ((E_ReagentType)Convert.ToInt32(value)) {
                case E_ReagentType.Diluent:
                    return "Diluent";
                case E_ReagentType.Enzyme:
                    return "Enzyme";
                default:
                    return Convert.ToInt32(value).ToString(culture ?? CultureInfo.CurrentCulture);
            }
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }
}
