// Stand-in for the DeviceDriverLib library: one unit (rotor or block) of an analyser model, with
// its name and the number of its positions, numbered 1..Capacity.
namespace DeviceDriverLib;

public class DeviceUnit {
    public DeviceUnit(string name, int capacity) {
        Name = name;
        Capacity = capacity;
    }

    public string Name { get; }

    public int Capacity { get; }

    /// <summary>The unit as a list shows it, e.g. "Rotor-36 (36)".</summary>
    public override string ToString() => Name + " (" + Capacity + ")";
}
