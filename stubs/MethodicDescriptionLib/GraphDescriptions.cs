// Stand-in for the MethodicDescriptionLib library: the graphs of a methodic descriptor. A
// GraphComponentDescription is also the key the program's detailed results use for the values
// of one drawn component. Type, DashType and ThicknessType are kept as the numbers the program
// stores.
using System.Collections.Generic;

namespace MethodicDescriptionLib;

public class GraphDescription {
    public long Id { get; set; }
    public string Name1 { get; set; }
    public string Name2 { get; set; }
    public string Designation { get; set; }
    public List<GraphComponentDescription> Components { get; set; } = new List<GraphComponentDescription>();
}

public class GraphComponentDescription {
    public long Id { get; set; }
    public string Name1 { get; set; }
    public string Name2 { get; set; }
    public string Designation { get; set; }
    public int Type { get; set; }
    public int DashType { get; set; }
    public int ThicknessType { get; set; }
    public ColorDescription StrokeColor { get; set; }
}

/// <summary>An ARGB colour, written in the file as its A, R, G and B bytes.</summary>
public struct ColorDescription {
    public byte A { get; set; }
    public byte R { get; set; }
    public byte G { get; set; }
    public byte B { get; set; }
}
