/*
 * Result states; New is 0 and thus the default, Old is 3.
 */
namespace DataAccess.Enums {
    using System.ComponentModel;
    using System.Resources;
    using Utilities;

    [TypeConverter(typeof(ResultStatusEnumConverter))] 
    public enum ResultStatus {
        New,
        Authorized,
        Rejected,
        Old
    }
}
