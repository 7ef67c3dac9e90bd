/*
 * Two order repeat reasons; TypeDescriptor returns the attached converter for this type.
 */
namespace DataAccess.Enums {
    using System.ComponentModel;
    using System.Resources;
    using Utilities;

    [TypeConverter(typeof(OrderRepeatReasonEnumConverter))]
    public enum OrderRepeatReason {
        RepeatAmplification,
        RepeatSelection
    }
}
