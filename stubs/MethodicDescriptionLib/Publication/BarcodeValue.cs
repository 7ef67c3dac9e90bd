// Stand-in for the MethodicDescriptionLib library: one value decoded from a reagent kit's
// barcodes by BarcodeConfiguration.GetValues.
using MethodicDescriptionLib.Enums;

namespace MethodicDescriptionLib.Publication;

public class BarcodeValue {
    public BarcodeValue(BarcodeValueSystemType systemType, object value) {
        SystemType = systemType;
        Value = value;
    }

    public BarcodeValueSystemType SystemType { get; }

    /// <summary>A long for IdMethodic, a DateTime for ExpirationDate, a string for Serie, a double otherwise.</summary>
    public object Value { get; }
}
