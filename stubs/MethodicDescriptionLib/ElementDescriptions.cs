// Stand-in for the MethodicDescriptionLib library: the parts of a methodic descriptor
// (parameters, channels, reagents, reaction mixes, tests, the result calculation function).
// Kinds that the program only stores as numbers (ParameterType, TestType) are ints here.
using System.Collections.Generic;

namespace MethodicDescriptionLib;

public class ConfigurableParameterDescription {
    public long Id { get; set; }
    public string Name1 { get; set; }
    public string Name2 { get; set; }
    public int ParameterType { get; set; }
    public string Designation { get; set; }
    /// <summary>True when each reagent serie supplies its own value (typed in or read from the kit barcodes).</summary>
    public bool IsSerieValue { get; set; }
    public string Value { get; set; }
}

public class ChannelSettingsDescription {
    public long Id { get; set; }
    public string ChannelName { get; set; }
    public string CalculationSettings { get; set; }
}

public class ReagentDescription {
    public long Id { get; set; }
    public string Name1 { get; set; }
    public string Name2 { get; set; }
    public E_ReagentType Type { get; set; }
    public string Designation { get; set; }
    public E_ReagentConstraint Constraint { get; set; }
}

public class ReactionMixDescription {
    public long Id { get; set; }
    public string Name1 { get; set; }
    public string Name2 { get; set; }
    public string Designation { get; set; }
    public List<ChannelDescription> Channels { get; set; } = new List<ChannelDescription>();
}

public class ChannelDescription {
    public long Id { get; set; }
    public string Name { get; set; }
    public int CalibrationPriority { get; set; }
    public bool IsVKO { get; set; }
    public string ChannelBinding { get; set; }
}

public class TestDescription {
    public long Id { get; set; }
    public string Name1 { get; set; }
    public string Name2 { get; set; }
    public string Designation { get; set; }
    public string Unit1 { get; set; }
    public string Unit2 { get; set; }
    public int TestType { get; set; }
    /// <summary>The values a test with a list of results can take.</summary>
    public List<AvailableValueDescription> AvailableValues { get; set; } = new List<AvailableValueDescription>();
}

public class AvailableValueDescription {
    public long Id { get; set; }
    public string Value1 { get; set; }
    public string Value2 { get; set; }
    public string Designation { get; set; }
}

public class ResultCalculationFunctionDescription {
    /// <summary>Name of the packed calculation library entry in the package.</summary>
    public string FileName { get; set; }
    /// <summary>The tests whose results this function computes.</summary>
    public List<CalculatedTestDescription> CalculatedTests { get; set; } = new List<CalculatedTestDescription>();
    /// <summary>The additional results (parameters) the function gives besides the tests.</summary>
    public List<ResultCalculationFunctionResultDescription> CalculatedResults { get; set; } = new List<ResultCalculationFunctionResultDescription>();
}

/// <summary>A reference to a test of the same descriptor, by id.</summary>
public class CalculatedTestDescription {
    public long Id { get; set; }
}

public class ResultCalculationFunctionResultDescription {
    public long Id { get; set; }
    public string Name1 { get; set; }
    public string Name2 { get; set; }
    public string Designation { get; set; }
    public int ParameterType { get; set; }
    public bool IsForEachPoint { get; set; }
    public bool IsForEachChannel { get; set; }
    public bool IsForEachSample { get; set; }
    public bool IsShowWithResults { get; set; }
}
