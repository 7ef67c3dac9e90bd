/*
 * Turns each UsabilityForCalibration value into its localized display text from the application
 * resources; values outside the four named ones give an empty string.
 */
using DataAccess.Entities;
using Utilities.Converters;
using Rotor.Properties;

namespace Rotor.Process.Analysis.ViewModel
{
    public class UsabilityForCalibrationEnumConverter : BasicEnumConverter<UsabilityForCalibrationEnumConverter, UsabilityForCalibration>
    {
        public override string ConvertToString(UsabilityForCalibration value)
        {
            switch(value)
            {
                case UsabilityForCalibration.No:
                    return Resources.UsabilityForCalibration_No;
                case UsabilityForCalibration.CanBe:
                    return Resources.UsabilityForCalibration_CanBe;
                case UsabilityForCalibration.Used:
                    return Resources.UsabilityForCalibration_Used;
                case UsabilityForCalibration.HaveTo:
                    return Resources.UsabilityForCalibration_HaveTo;
                // Any other value, such as an integer cast to the enum that has no named member,
                // gives an empty string instead of throwing.
                default:
                    return string.Empty;
            }
        }
    }
}
