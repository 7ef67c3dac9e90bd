/*
 * Rights levels; User is 0 and the default, Admin is 1.
 */
namespace DataAccess.Enums {
    using System.ComponentModel;
    using System.Resources;
    using Utilities;

    [TypeConverter(typeof(UserRightsTypeConverter))]
    public enum UserRights {
        User,
        Admin
    }
}
