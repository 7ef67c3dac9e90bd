/*
 * User action kinds; Delete, not Create, is 0 and so the default.
 */
namespace DataAccess.Enums {
    using System.ComponentModel;
    using System.Resources;
    using Utilities;

    [TypeConverter(typeof(UserActionEnumConverter))]
    public enum UserAction {
        Delete,
        Create,
        Modify
    }
}
