/*
 * Four calibration usability levels with explicit values 0 to 3; TypeConverter-based conversions
 * go through UsabilityForCalibrationEnumConverter.
 */
using Rotor.Process.Analysis;
using System.Windows;
using System.ComponentModel;

namespace Rotor.Process.Analysis.ViewModel
{
    [System.ComponentModel.TypeConverter(typeof(UsabilityForCalibrationEnumConverter))]
    public enum UsabilityForCalibration
    {
        No = 0,
        CanBe = 1,
        Used = 2,
        HaveTo = 3
    }
}
