// Stand-in for the MethodicDescriptionLib library: the state and kind enumerations of a
// methodic package, written in the descriptor by name and stored by the program as numbers.
using System.ComponentModel;

namespace MethodicDescriptionLib;

/// <summary>
/// The states a methodic stored by the program uses the numbers of DataAccess.Enums.MethodicStatus
/// (Properties = Disabled, Available = Active, Created = New). ChangesAccepted is a package state
/// only: a package in it releases the methodic when it is imported over an existing one.
/// </summary>
public enum E_MethodicStatus {
    Properties = 0,
    Available = 1,
    Created = 4,
    ChangesAccepted = 5
}

/// <summary>
/// Package states of a reagent serie. The program's own serie states
/// (DataAccess.Enums.SerieStatus) take 0 to 3; these follow them, so no serie the program
/// registers is in either of them.
/// </summary>
public enum E_ReagentSerieStatus {
    AddedCalibrationPerformed = 4,
    AddedProtocolCreated = 5
}

[TypeConverter(typeof(E_ReagentTypeTypeConverter))]
public enum E_ReagentType {
    Diluent = 0,
    Enzyme = 1
}

/// <summary>Required: the reagent must be placed on the rotor; Using: it may be placed.</summary>
public enum E_ReagentConstraint {
    Required = 0,
    Using = 1
}
