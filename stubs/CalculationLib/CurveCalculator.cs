// Stand-in for the CalculationLib library: the curve calculation. It is a plain one, not the
// calculation of any methodic package: it computes from the points it is given, one test value per
// channel of the methodic for each sample and each reagent.
//
// The value of one curve:
//   - when the channel's calculation settings give a level ("Threshold=<number>" among
//     ';'-separated key=value pairs, the number with a decimal point), the threshold-cycle-like
//     point where the curve first reaches the level: the reading index (0, 1, 2... as the graphs
//     draw it), linearly interpolated between the two readings around the level; a curve that
//     never reaches the level has no value;
//   - otherwise the curve's end-point, its last reading.
// The value of a sample or reagent in a channel is the mean of the values of its points (one per
// reaction mix) in that channel, written with two decimals; "-" when none of its curves reached
// the level. It is an error when it has no curve in that channel ("No measurements") or when
// every one of them is excluded (IsError, "All curves excluded").
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace CalculationLib;

public static class CurveCalculator {
    /// <summary>
    /// Calculates the end results of the given points. The channels are the methodic's channel
    /// names with their calculation settings, in the methodic's order.
    /// </summary>
    public static ResultContext Calculate(IEnumerable<PointInfo> points, IEnumerable<KeyValuePair<string, string>> channels) {
        var ordered = points.OrderBy(o => o.Position).ToList();
        var channelList = channels.Select(o => new KeyValuePair<string, double?>(o.Key, Threshold(o.Value))).ToList();

        var samples = ordered.Where(o => o.IdSample != null).GroupBy(o => o.IdSample.Value)
            .Select(g => EndResult(g.ToList(), channelList, g.Key, null)).ToList();
        var reagents = ordered.Where(o => o.IdSample == null && o.IdReagent != null).GroupBy(o => o.IdReagent.Value)
            .Select(g => EndResult(g.ToList(), channelList, null, g.Key)).ToList();
        return new ResultContext(samples, reagents);
    }

    /// <summary>The level the settings give ("Threshold=0.5"), or null.</summary>
    public static double? Threshold(string calculationSettings) {
        if (string.IsNullOrEmpty(calculationSettings)) return null;
        foreach (string pair in calculationSettings.Split(';')) {
            string[] parts = pair.Split('=');
            if (parts.Length == 2 && parts[0].Trim().ToLowerInvariant() == "threshold"
                && double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double level))
                return level;
        }
        return null;
    }

    /// <summary>The value of one curve: where it first reaches the level, or its end-point when there is no level.</summary>
    public static double? CurveValue(double[] curve, double? level) {
        if (curve.Length == 0) return null;
        if (level == null) return curve[curve.Length - 1];
        for (int i = 0; i < curve.Length; i++) {
            if (curve[i] >= level.Value) {
                if (i == 0) return 0;
                return i - 1 + (level.Value - curve[i - 1]) / (curve[i] - curve[i - 1]);
            }
        }
        return null;
    }

    static EndResult EndResult(List<PointInfo> points, List<KeyValuePair<string, double?>> channels, long? idSample, long? idReagent) {
        var result = new EndResult { IdSample = idSample, IdReagent = idReagent, Name = points[0].Name };
        foreach (var channel in channels) {
            var test = new TestResult { Name = channel.Key };
            var contexts = points.Select(o => o.PointResults.Channels.TryGetValue(channel.Key, out ChannelContext c) ? c : null)
                .Where(o => o != null && o.Curve != null && o.Curve.Length > 0).ToList();
            if (contexts.Count == 0) {
                test.IsError = true;
                test.ErrorMessage = "No measurements";
            } else if (contexts.All(o => o.IsError)) {
                test.IsError = true;
                test.ErrorMessage = "All curves excluded";
            } else {
                var values = contexts.Where(o => !o.IsError).Select(o => CurveValue(o.Curve, channel.Value))
                    .Where(o => o != null).Select(o => o.Value).ToList();
                test.Value = values.Count == 0 ? "-" : values.Average().ToString("0.00", CultureInfo.InvariantCulture);
            }
            result.Tests.Add(test);
        }
        return result;
    }
}
