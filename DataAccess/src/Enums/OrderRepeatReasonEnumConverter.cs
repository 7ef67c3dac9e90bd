/*
 * Maps the two OrderRepeatReason values to localized text for the generic enum converter base.
 */
using DataAccess.Properties;
using Utilities.Converters;

namespace DataAccess.Enums;

public class OrderRepeatReasonEnumConverter : BasicEnumConverter<OrderRepeatReasonEnumConverter, OrderRepeatReason> {
    public override string ConvertToString(OrderRepeatReason value) {
        switch (value)
        {
            case OrderRepeatReason.RepeatAmplification:
                return Resources.OrderRepeatReason_RepeatAmplification;
            case OrderRepeatReason.RepeatSelection:
                return Resources.OrderRepeatReason_RepeatSelection;
            // Any other value, including an undefined cast integer, gives an empty string.
            default:
                return "";
        }
    }
}
