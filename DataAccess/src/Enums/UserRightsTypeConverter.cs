/*
 * Maps the User and Admin rights levels to localized text for the generic enum converter base.
 */
using Utilities.Converters;
using DataAccess.Properties;

namespace DataAccess.Enums;

public class UserRightsTypeConverter : BasicEnumConverter<UserRightsTypeConverter, UserRights> {
    public override string ConvertToString(UserRights value) {
        switch (value) {
            case UserRights.User:
                return Resources.UserRights_UserText;
            case UserRights.Admin:
                return Resources.UserRights_AdminText;
            // Any other rights value displays as an empty string.
            default:
                return "";
        }
    }
}
