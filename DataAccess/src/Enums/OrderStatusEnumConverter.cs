/*
 * Maps the three OrderStatus values to localized text for the generic enum converter base.
 */
using DataAccess.Properties;
using Utilities.Converters;

namespace DataAccess.Enums;

public class OrderStatusEnumConverter : BasicEnumConverter<OrderStatusEnumConverter, OrderStatus>
{
    public override string ConvertToString(OrderStatus value)
    {
        switch (value)
        {
            case OrderStatus.New:
                return Resources.OrderStatus_New;
            case OrderStatus.Complete:
                return Resources.OrderStatus_Complete;
            case OrderStatus.Repeat:
                return Resources.OrderStatus_Repeat;
            // Any other value, including an undefined cast integer, gives an empty string.
            default:
                return "";
        }
    }
}
