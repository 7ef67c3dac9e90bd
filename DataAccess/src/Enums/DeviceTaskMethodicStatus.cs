/*
 * Lists methodic outcomes for a device task: values 0–4 record why no grade was reached, and 5–7
 * are colour grades.
 */
using System.ComponentModel;

namespace DataAccess.Enums;

[TypeConverter(typeof(DeviceTaskMethodicStatusEnumConverter))]
public enum DeviceTaskMethodicStatus:int
{
    CannotBeCalculated = 0,
    ErrorOnGetProcessedResults = 1,
    ErrorOnFilter = 2,
    ErrorOnCalculate = 3,
    UnknownError = 4,
    Red = 5,
    Yellow = 6,
    Green = 7,
}
