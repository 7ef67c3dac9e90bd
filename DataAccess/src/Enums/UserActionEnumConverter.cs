/*
 * Maps the UserAction values to localized text for the generic enum converter base.
 */
using DataAccess.Properties;
using Utilities.Converters;

namespace DataAccess.Enums;

public class UserActionEnumConverter : BasicEnumConverter<UserActionEnumConverter, UserAction> {
    public override string ConvertToString(UserAction value) {
        switch (value) {
            case UserAction.Delete:
                return Resources.UserAction_Delete;
            case UserAction.Create:
                return Resources.UserAction_Create;
            case UserAction.Modify:
                return Resources.UserAction_Modify;
            // Any unlisted value displays as an empty string.
            default:
                return "";
        }
    }

}
