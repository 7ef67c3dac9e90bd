/*
 * Order states; New is 0, so default(OrderStatus) is New.
 */
namespace DataAccess.Enums {
    using System.ComponentModel;
    using System.Resources;
    using Utilities;

    [TypeConverter(typeof(OrderStatusEnumConverter))] 
    public enum OrderStatus {
        New,
        Complete,
        Repeat
    }
}
