// Stand-in for the MethodicDescriptionLib library: the descriptor of a methodic package (the
// "<archive name>.xml" entry of a .mca file), read with XmlSerializer by vmMethodicList. Field
// pairs ending in 1 and 2 hold the English text and the text of the other language. Every list
// starts empty, so an element missing from the file reads as an empty list, never as null.
using System.Collections.Generic;

namespace MethodicDescriptionLib;

public class MethodicDescription {
    public long Id { get; set; }
    public string Name1 { get; set; }
    public string Name2 { get; set; }
    public string ShortName1 { get; set; }
    public string ShortName2 { get; set; }
    public string Code { get; set; }
    public E_MethodicStatus Status { get; set; }
    public bool IsAllowReuseCalibration { get; set; }
    public long? IdFilterFunction { get; set; }
    /// <summary>Name of the print template entry in the package.</summary>
    public string PrintTemplateFileName { get; set; }
    public long Version { get; set; }

    public MethodicGroupDescription MethodicGroup { get; set; }
    public MethodicCompatibilityDescription MethodicCmptGroup { get; set; }
    public ResultCalculationFunctionDescription ResultCalculationFunction { get; set; }

    public List<ConfigurableParameterDescription> ConfigurableParameters { get; set; } = new List<ConfigurableParameterDescription>();
    public List<ChannelSettingsDescription> ChannelsSettings { get; set; } = new List<ChannelSettingsDescription>();
    public List<ReagentDescription> Reagents { get; set; } = new List<ReagentDescription>();
    public List<ReactionMixDescription> ReactionMixes { get; set; } = new List<ReactionMixDescription>();
    public List<TestDescription> Tests { get; set; } = new List<TestDescription>();
    public List<ResultInterpretationMatrixDescription> Matrixes { get; set; } = new List<ResultInterpretationMatrixDescription>();
    public List<GraphDescription> Graphs { get; set; } = new List<GraphDescription>();
    public List<FilterFunctionParameterValueDescription> FilterFunctionParameterValues { get; set; } = new List<FilterFunctionParameterValueDescription>();
    /// <summary>Ids of the biomaterials (from Biomaterials.xml) the methodic accepts.</summary>
    public List<long> BiomaterialIds { get; set; } = new List<long>();
}

public class MethodicGroupDescription {
    public long Id { get; set; }
    public string Name1 { get; set; }
    public string Name2 { get; set; }
}

/// <summary>The compatibility group: methodics run together with one analysis template.</summary>
public class MethodicCompatibilityDescription {
    public long Id { get; set; }
    public string Name1 { get; set; }
    public string Name2 { get; set; }
    public AnalisysTemplateDescription AnalisysTemplate { get; set; }
}

public class AnalisysTemplateDescription {
    public long Id { get; set; }
    public string Name { get; set; }
    /// <summary>Name of the template entry in the package.</summary>
    public string FileName { get; set; }
    /// <summary>Must match the Name of a DeviceModels row.</summary>
    public string DeviceModelName { get; set; }
}
