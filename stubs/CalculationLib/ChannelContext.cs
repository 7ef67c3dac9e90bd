// Stand-in for the CalculationLib library: one channel of a measured point. Its values are named;
// the measured curve is the value named "Curve", a double[] of the readings in reading order.
// IsError excludes the channel of this point from the calculation (the user's curve filter).
using System.Collections.Generic;

namespace CalculationLib;

public class ChannelContext {
    /// <summary>The name of the measured curve among the values.</summary>
    public const string CurveKey = "Curve";

    public ChannelContext() { }

    public ChannelContext(double[] curve) {
        Values[CurveKey] = curve;
    }

    public Dictionary<string, object> Values { get; } = new Dictionary<string, object>();

    /// <summary>True: the curve is excluded from the calculation.</summary>
    public bool IsError { get; set; }

    /// <summary>The measured curve, or null when there is none.</summary>
    public double[] Curve => Values.TryGetValue(CurveKey, out object curve) ? curve as double[] : null;
}
