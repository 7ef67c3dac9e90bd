// Stand-in for the CalculationLib library: a measured point, that is one rotor position of a run
// with the tube that stood there and the curves measured there, one per channel.
using System.Windows.Media;

namespace CalculationLib;

public class PointInfo {
    /// <summary>What the position holds, as the graphs label its curves: the sample or reagent.</summary>
    public string Name { get; set; }

    /// <summary>The rotor position, 1..Capacity.</summary>
    public int Position { get; set; }

    /// <summary>The colour the position's curves are drawn in.</summary>
    public Color Color { get; set; }

    /// <summary>The sample at the position, if a sample stands there.</summary>
    public long? IdSample { get; set; }

    /// <summary>The reagent (control, calibrator, ...) at the position, if one stands there.</summary>
    public long? IdReagent { get; set; }

    public PointResults PointResults { get; set; } = new PointResults();
}
