/*
 * Maps each MethodicStatus value to localized text for the generic enum converter base.
 */
using DataAccess.Properties;
using Utilities.Converters;

namespace DataAccess.Enums;

public class MethodicStatusEnumConverter : BasicEnumConverter<MethodicStatusEnumConverter, MethodicStatus> {
    public override string ConvertToString(MethodicStatus value) {
        switch (value)
        {
            case MethodicStatus.Disabled:
                return Resources.MethodicStatus_Disabled;
            case MethodicStatus.Active:
                return Resources.MethodicStatus_Active;
            // Here the resource names differ from the enum names: WillBeDeleted shows the
            // WaitForDelete text and NotSupported shows the DeletedByManufacturer text.
            case MethodicStatus.WillBeDeleted:
                return Resources.MethodicStatus_WaitForDelete;
            case MethodicStatus.NotSupported:
                return Resources.MethodicStatus_DeletedByManufacturer;
            case MethodicStatus.New:
                return Resources.MethodicStatus_New;
        }
        // Reached for any unlisted value, which then displays as an empty string.
        return "";
    }
}
