// Stand-in for the CalculationLib library: what was measured at one point, per channel.
using System.Collections.Generic;

namespace CalculationLib;

public class PointResults {
    /// <summary>The point's channels, keyed by channel name (the methodic's ChannelSetting.ChannelName).</summary>
    public Dictionary<string, ChannelContext> Channels { get; } = new Dictionary<string, ChannelContext>();
}
