/*
 * Turns a DeviceTaskMethodicStatus into display text taken from the Resources class. It derives
 * from BasicEnumConverter with itself and the enum as type arguments, and overrides only
 * ConvertToString.
 */
using DataAccess.Properties;
using Utilities.Converters;

namespace DataAccess.Enums;

public class DeviceTaskMethodicStatusEnumConverter : BasicEnumConverter<DeviceTaskMethodicStatusEnumConverter, DeviceTaskMethodicStatus> {
    /// <summary>
    /// Each sample methodic status maps to a resource string. An unlisted value displays as empty.
    /// </summary>
    public override string ConvertToString(DeviceTaskMethodicStatus value) {
        // Every case returns at once, so the order of cases has no effect. A new enum member needs
        // its own case and a matching Resources entry; until then it falls to the default branch.
        switch (value) {
            case DeviceTaskMethodicStatus.CannotBeCalculated:
                return Resources.DeviceTaskMethodicStatus_CannotBeCalculated;
            case DeviceTaskMethodicStatus.ErrorOnGetProcessedResults:
                return Resources.DeviceTaskMethodicStatus_ErrorOnGetProcessedResults;
            case DeviceTaskMethodicStatus.ErrorOnFilter:
                return Resources.DeviceTaskMethodicStatus_ErrorOnFilter;
            case DeviceTaskMethodicStatus.ErrorOnCalculate:
                return Resources.DeviceTaskMethodicStatus_ErrorOnCalculate;
            case DeviceTaskMethodicStatus.UnknownError:
                return Resources.DeviceTaskMethodicStatus_UnknownError;
            case DeviceTaskMethodicStatus.Red:
                return Resources.DeviceTaskMethodicStatus_Red;
            case DeviceTaskMethodicStatus.Yellow:
                return Resources.DeviceTaskMethodicStatus_Yellow;
            case DeviceTaskMethodicStatus.Green:
                return Resources.DeviceTaskMethodicStatus_Green;
            default:
                return "";
        }
    }
}
