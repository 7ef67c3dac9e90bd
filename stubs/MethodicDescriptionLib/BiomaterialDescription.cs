// Stand-in for the MethodicDescriptionLib library: a biomaterial of the "Biomaterials.xml" entry
// of a methodic package (read as a list, root element ArrayOfBiomaterialDescription).
namespace MethodicDescriptionLib;

public class BiomaterialDescription {
    public long Id { get; set; }
    public string Name1 { get; set; }
    public string Name2 { get; set; }
    public string Designation { get; set; }
    public int SystemType { get; set; }
}
