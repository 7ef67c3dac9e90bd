/*
 * Maps each DeviceTaskStatus value to its localized text from the resource class. The generic enum
 * converter base uses this override when it turns a status into display text.
 */
using DataAccess.Properties;
using Utilities.Converters;

namespace DataAccess.Enums;

public class DeviceTaskStatusEnumConverter:BasicEnumConverter<DeviceTaskStatusEnumConverter,DeviceTaskStatus>
{
    public override string ConvertToString(DeviceTaskStatus value) {
        switch (value) {
            case DeviceTaskStatus.New:
                return Resources.DeviceTaskStatus_New;
            case DeviceTaskStatus.Burned:
                return Resources.DeviceTaskStatus_Burned;
            case DeviceTaskStatus.Checked:
                return Resources.DeviceTaskStatus_Checked;
            case DeviceTaskStatus.ErrorOnRun:
                return Resources.DeviceTaskStatus_ErrorOnRun;
            // Any value outside the four listed states yields an empty string rather than an
            // exception.
            default:
                return "";
        }
    }
}
