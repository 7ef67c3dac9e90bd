/*
 * Sex values; Undefined is 0, the default for unset fields of this type.
 */
namespace DataAccess.Enums {
    using System.ComponentModel;
    using System.Resources;
    using Utilities;

    [TypeConverter(typeof(SexEnumConverter))]
    public enum Sex
    {
        Undefined,
        Male,
        Female
    }
}
