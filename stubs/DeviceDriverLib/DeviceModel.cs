// Stand-in for the DeviceDriverLib library: an analyser model. No device is driven: the model's
// unit layout is read from a description file, and a run hands back the measurements it reads
// from a run-data file, so that a try supplies its own input. All its files sit in one folder,
// the device data folder, named by the appSettings key "DeviceDataFolder" of the program's config
// file (a relative folder is taken under the program's folder):
//
//   <description file>   one per model, named by the DLLPath column of its DeviceModels row
//                        (a relative name is taken in the device data folder). One unit per
//                        line, in the order of the model's units:
//                            <unit name>;<capacity>
//                        e.g.  Rotor-36;36
//   run.csv              the input of the next run: the readings of every measured position, one
//                        line per position and channel, the values in reading order:
//                            <position>;<channel>;<value 1>;<value 2>;...
//                        e.g.  1;FAM;0.02;0.02;0.03;0.10;0.45;0.90;1.10
//                        Positions are the rotor positions 1..Capacity, channels the ChannelName
//                        values of the methodics' channel settings, values numbers with a decimal
//                        point.
//   Runs\<run id>.csv    the run's own data: Run copies run.csv here, OpenRun reads it back, so a
//                        run keeps its data when run.csv is replaced for the next one (edit this
//                        file to change what reopening the run gives).
//
// In every file, blank lines and lines starting with '#' are skipped.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;

namespace DeviceDriverLib;

public class DeviceModel {
    /// <summary>The appSettings key that names the device data folder.</summary>
    public const string DataFolderKey = "DeviceDataFolder";

    /// <summary>The file in the device data folder that the next run reads.</summary>
    public const string RunDataFileName = "run.csv";

    public DeviceModel(string name, DeviceUnit[] units) {
        Name = name;
        Units = units;
    }

    /// <summary>The model's name, as in its DeviceModels row.</summary>
    public string Name { get; }

    public DeviceUnit[] Units { get; }

    /// <summary>The device data folder named by the appSettings key DeviceDataFolder.</summary>
    public static string DataFolder {
        get {
            string folder = ConfigurationManager.AppSettings[DataFolderKey];
            if (string.IsNullOrEmpty(folder))
                throw new ConfigurationErrorsException("The appSettings key " + DataFolderKey + " naming the device data folder is missing.");
            return Path.Combine(AppContext.BaseDirectory, folder);
        }
    }

    /// <summary>The model of a DeviceModels row: its name and the description file its DLLPath names.</summary>
    public static DeviceModel Load(string name, string descriptionFile) {
        var units = ReadLines(Path.Combine(DataFolder, descriptionFile))
            .Select(fields => new DeviceUnit(fields[0].Trim(), int.Parse(fields[1], CultureInfo.InvariantCulture)))
            .ToArray();
        return new DeviceModel(name, units);
    }

    /// <summary>
    /// Runs the given positions: the run data (run.csv) becomes the data of the run with this id,
    /// and the measurements of these positions are handed back.
    /// </summary>
    public IList<DeviceMeasurement> Run(long runId, IEnumerable<int> positions) {
        string runFile = RunFile(runId);
        Directory.CreateDirectory(Path.GetDirectoryName(runFile));
        File.Copy(Path.Combine(DataFolder, RunDataFileName), runFile, true);
        return OpenRun(runId, positions);
    }

    /// <summary>Opens a run made before and hands back the measurements of the given positions.</summary>
    public IList<DeviceMeasurement> OpenRun(long runId, IEnumerable<int> positions) {
        var wanted = new HashSet<int>(positions);
        var measurements = new List<DeviceMeasurement>();
        foreach (string[] fields in ReadLines(RunFile(runId))) {
            int position = int.Parse(fields[0], CultureInfo.InvariantCulture);
            if (!wanted.Contains(position)) continue;
            double[] values = fields.Skip(2).Where(o => o.Trim().Length > 0)
                .Select(o => double.Parse(o, NumberStyles.Float, CultureInfo.InvariantCulture)).ToArray();
            measurements.Add(new DeviceMeasurement(position, fields[1].Trim(), values));
        }
        return measurements;
    }

    static string RunFile(long runId) => Path.Combine(DataFolder, "Runs", runId.ToString(CultureInfo.InvariantCulture) + ".csv");

    static IEnumerable<string[]> ReadLines(string path) =>
        File.ReadAllLines(path)
            .Where(o => o.Trim().Length > 0 && !o.TrimStart().StartsWith("#"))
            .Select(o => o.Split(';'));
}
