// Stand-in for the MethodicDescriptionLib library: a filter function (one "*.xml" entry of the
// FilterFunctions.mca inside a methodic package) and the values a methodic gives its parameters.
using System.Collections.Generic;

namespace MethodicDescriptionLib;

public class FilterFunctionDescription {
    public long Id { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string DeviceModelName { get; set; }
    public string ExePath { get; set; }
    public string ClassPath { get; set; }
    public List<FilterFunctionParameterDescription> Parameters { get; set; } = new List<FilterFunctionParameterDescription>();
}

public class FilterFunctionParameterDescription {
    public long Id { get; set; }
    public string Name { get; set; }
    public string Designation { get; set; }
}

public class FilterFunctionParameterValueDescription {
    public long IdParameter { get; set; }
    public string ParameterValue { get; set; }
}
