// Stand-in for the DeviceDriverLib library: what the analyser measured at one rotor position in
// one channel during a run, the curve of its readings in reading order.
namespace DeviceDriverLib;

public class DeviceMeasurement {
    public DeviceMeasurement(int position, string channel, double[] values) {
        Position = position;
        Channel = channel;
        Values = values;
    }

    public int Position { get; }

    public string Channel { get; }

    public double[] Values { get; }
}
