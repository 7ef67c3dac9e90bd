// Stand-in for the MethodicDescriptionLib library: what a value decoded from a reagent kit's
// barcodes is for (see Publication.BarcodeConfiguration).
namespace MethodicDescriptionLib.Enums;

public enum BarcodeValueSystemType {
    /// <summary>Not a system value: the value of the next serie-valued configurable parameter.</summary>
    None = 0,
    /// <summary>The id of the methodic the kit is for (a long).</summary>
    IdMethodic = 1,
    /// <summary>The kit's expiry date (a DateTime).</summary>
    ExpirationDate = 2,
    /// <summary>The kit's serie (lot) number (a string).</summary>
    Serie = 3
}
