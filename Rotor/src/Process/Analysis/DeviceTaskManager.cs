using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using CalculationLib;
using DataAccess.Entities;
using DataAccess.Enums;
using DeviceDriverLib;
using MethodicDescriptionLib;
using Rotor.Properties;

namespace Rotor.Process.Analysis
{
    /// <summary>
    /// Runs device tasks on the analyser (DeviceDriverLib) and calculates their results
    /// (CalculationLib). A run goes through these stages, and a task methodic that fails in one of
    /// them gets that stage's DeviceTaskMethodicStatus and the error's text in ErrorMessage:
    /// <list type="number">
    ///   <item>processed points (ErrorOnGetProcessedResults): the device's measurements of the task
    ///   methodic's positions, in the channels of its methodic, stored in its processed points file;</item>
    ///   <item>filtered points (ErrorOnFilter): the points the calculation works from, stored in its
    ///   filtered points file. They start as the processed points; the user's curve filter then
    ///   marks curves as excluded there (ChannelContext.IsError);</item>
    ///   <item>calculation (ErrorOnCalculate): one end result per sample and per reagent;</item>
    ///   <item>storing (UnknownError): SampleResults/SampleResultSets for the samples, whose order
    ///   this task methodic holds, and RunResults/RunResultSets for the reagents.</item>
    /// </list>
    /// A task methodic whose results are stored gets Green when every test value was calculated,
    /// Yellow when some were not, Red when none was.
    /// <para>
    /// The points files of a task methodic are
    /// &lt;MethodicFilesPath&gt;\&lt;Resources.ResultsPath&gt;\&lt;task id&gt;\&lt;task methodic id&gt;.processed.txt
    /// and .filtered.txt, plain text, one P line per rotor position followed by one C line per
    /// channel (numbers with a decimal point):
    /// <code>
    /// P;&lt;position&gt;;&lt;sample id or empty&gt;;&lt;reagent id or empty&gt;;&lt;colour #AARRGGBB&gt;;&lt;name&gt;
    /// C;&lt;channel&gt;;&lt;excluded: 0 or 1&gt;;&lt;value 1&gt;;&lt;value 2&gt;;...
    /// </code>
    /// Lines starting with '#' are comments.
    /// </para>
    /// </summary>
    public static class DeviceTaskManager
    {
        /// <summary>
        /// Raised when OpenTaskRun has opened the run and is done with it.
        /// </summary>
        public static event Action RunIsOpened;

        #region Run

        /// <summary>
        /// False when the task cannot run, with the reason in warning: it has no methodic, or a
        /// methodic has no reagent serie. True with a warning when it can run but the user should
        /// confirm: no sample is placed, or a methodic lacks a required reagent.
        /// </summary>
        public static bool CanRunTask(DeviceTask task, out string warning)
        {
            List<DeviceTaskMethodic> taskMethodics = task.DeviceTaskMethodics.ToList();
            if (taskMethodics.Count == 0)
            {
                warning = Resources.DeviceTaskIsEmptyMessage;
                return false;
            }

            List<DeviceTaskMethodic> withoutSerie = taskMethodics.Where(o => o.IdSerie == null).ToList();
            if (withoutSerie.Count > 0)
            {
                warning = Resources.DeviceTaskNotContainSerieMessage + MethodicNames(withoutSerie);
                return false;
            }

            var positions = taskMethodics.ToDictionary(o => o, o => o.DeviceTaskMethodicPositions.ToList());
            var warnings = new List<string>();
            if (!positions.Values.Any(list => list.Any(o => o.IdSample != null)))
            {
                warnings.Add(Resources.DeviceTaskNotContainSamplesMessage);
            }

            List<DeviceTaskMethodic> withoutReagents = taskMethodics
                .Where(tm => tm.Methodic.Reagents.ToList().Any(r => r.RequireConstraint == (int)E_ReagentConstraint.Required
                                                                    && !positions[tm].Any(p => p.IdReagent == r.Id)))
                .ToList();
            if (withoutReagents.Count > 0)
            {
                warnings.Add(Resources.DeviceTaskNotContainRequiredReagentsMessage + MethodicNames(withoutReagents));
            }

            warning = string.Join(" ", warnings);
            return true;
        }

        /// <summary>
        /// Hands the task's positions to the device, stores each task methodic's points and
        /// calculates its results. The task becomes Burned and TaskCompleted is sent; when the
        /// device fails, the task becomes ErrorOnRun and the user is told.
        /// </summary>
        public static void RunTask(DeviceTask task)
        {
            List<DeviceTaskMethodic> taskMethodics = task.DeviceTaskMethodics.ToList();
            IList<DeviceMeasurement> measurements;
            task.LaunchDate = DateTime.Now;
            try
            {
                measurements = GetDevice(task).Run(task.Id, PositionNumbers(taskMethodics));
            }
            catch (Exception ex)
            {
                task.Status = (int)DeviceTaskStatus.ErrorOnRun;
                task.Save();
                foreach (DeviceTaskMethodic taskMethodic in taskMethodics)
                {
                    SetStatus(taskMethodic, DeviceTaskMethodicStatus.ErrorOnGetProcessedResults, ex.Message);
                }
                MessageBox.Show(Resources.ErrorWhileDeviceTaskRunMessage + Environment.NewLine + ex.Message, Resources.WelcomeText, MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            task.Status = (int)DeviceTaskStatus.Burned;
            task.Save();
            foreach (DeviceTaskMethodic taskMethodic in taskMethodics)
            {
                Recalculate(task, taskMethodic, measurements);
            }

            App.EventsManager.SendTaskCompleted(task);
        }

        /// <summary>
        /// Opens the task methodic's run on the device again and recalculates it from what the
        /// device gives now. RunIsOpened is raised and CalculateFinished sent afterwards.
        /// </summary>
        public static void OpenTaskRun(DeviceTaskMethodic taskMethodic)
        {
            try
            {
                RecalculateFromRun(taskMethodic.Task, new List<DeviceTaskMethodic> { taskMethodic });
            }
            finally
            {
                if (RunIsOpened != null)
                {
                    RunIsOpened();
                }
            }
            App.EventsManager.SendCalculateFinished();
        }

        #endregion

        #region Recalculation

        /// <summary>
        /// After the task's positions were edited and saved: the points of every task methodic
        /// are taken again from the device's run and the results calculated and stored. Returns
        /// the results of the task methodics that could be calculated.
        /// </summary>
        public static Dictionary<DeviceTaskMethodic, ResultContext> RecalculateTaskAfterSave(DeviceTask task)
        {
            return RecalculateFromRun(task, task.DeviceTaskMethodics.ToList());
        }

        /// <summary>
        /// As RecalculateTaskAfterSave, for a save that changed the task's positions; the caller
        /// reads the results back from the database.
        /// </summary>
        public static void RecalculateTaskOnSave(DeviceTask task)
        {
            RecalculateFromRun(task, task.DeviceTaskMethodics.ToList());
        }

        /// <summary>
        /// Only the positions' colours changed: the points files take them over.
        /// </summary>
        public static void UpdateTaskData(DeviceTask task)
        {
            foreach (DeviceTaskMethodic taskMethodic in task.DeviceTaskMethodics.ToList())
            {
                List<DeviceTaskMethodicPosition> positions = taskMethodic.DeviceTaskMethodicPositions.ToList();
                foreach (string path in new[] { GetProcessedResultsFilePath(taskMethodic), GetFilteredResultsFilePath(taskMethodic) })
                {
                    if (File.Exists(path))
                    {
                        SerializePointsInfo(DeserializePointsInfo(path), positions, path);
                    }
                }
            }
        }

        /// <summary>
        /// Calculates and stores the task methodic's results again from its stored points, the
        /// filtered ones when there are. A task methodic without stored points is left as it is.
        /// </summary>
        public static void RecalculateTaskMethodicFromLocalData(DeviceTaskMethodic taskMethodic)
        {
            Recalculate(taskMethodic.Task, taskMethodic, null);
        }

        /// <summary>
        /// The methodic's channel settings changed: the points are taken again from the device's
        /// run, in the methodic's channels now, and the results calculated and stored. Tasks that
        /// have not run are left as they are.
        /// </summary>
        public static void RecalculateTaskMethodicWithChangeParameters(DeviceTaskMethodic taskMethodic)
        {
            RecalculateFromRun(taskMethodic.Task, new List<DeviceTaskMethodic> { taskMethodic });
        }

        /// <summary>
        /// Makes one T per test value of the end result, with the given result id, and hands each
        /// to the action.
        /// </summary>
        public static void ExtractTestResults<T>(EndResult result, Action<T> action, long idResult) where T : IResultSetEntity, new()
        {
            foreach (TestResult test in result.Tests)
            {
                action(new T
                           {
                               IdResult = idResult,
                               ResultValue = test.Value,
                               IsError = test.IsError ? 1 : 0,
                               ErrorMessage = test.ErrorMessage
                           });
            }
        }

        /// <summary>
        /// Reads the task's run from the device again and recalculates the given task methodics
        /// from it. Only a run task (Burned or Checked) has a run to read.
        /// </summary>
        private static Dictionary<DeviceTaskMethodic, ResultContext> RecalculateFromRun(DeviceTask task, List<DeviceTaskMethodic> taskMethodics)
        {
            var results = new Dictionary<DeviceTaskMethodic, ResultContext>();
            if (task.Status != (int)DeviceTaskStatus.Burned && task.Status != (int)DeviceTaskStatus.Checked)
            {
                return results;
            }

            IList<DeviceMeasurement> measurements;
            try
            {
                measurements = GetDevice(task).OpenRun(task.Id, PositionNumbers(taskMethodics));
            }
            catch (Exception ex)
            {
                foreach (DeviceTaskMethodic taskMethodic in taskMethodics)
                {
                    SetStatus(taskMethodic, DeviceTaskMethodicStatus.ErrorOnGetProcessedResults, ex.Message);
                }
                return results;
            }

            foreach (DeviceTaskMethodic taskMethodic in taskMethodics)
            {
                ResultContext context = Recalculate(task, taskMethodic, measurements);
                if (context != null)
                {
                    results.Add(taskMethodic, context);
                }
            }
            return results;
        }

        /// <summary>
        /// Goes through the stages for one task methodic: with measurements, its processed points
        /// are made anew from them (and its filtered points dropped); otherwise the stored points
        /// are used. Returns the calculated results, or null when there were none.
        /// </summary>
        private static ResultContext Recalculate(DeviceTask task, DeviceTaskMethodic taskMethodic, IList<DeviceMeasurement> measurements)
        {
            DeviceTaskMethodicStatus stage = DeviceTaskMethodicStatus.ErrorOnGetProcessedResults;
            try
            {
                List<DeviceTaskMethodicPosition> positions = taskMethodic.DeviceTaskMethodicPositions.ToList();
                if (measurements != null)
                {
                    StoreProcessedPoints(taskMethodic, positions, measurements);
                }

                stage = DeviceTaskMethodicStatus.ErrorOnFilter;
                List<PointInfo> points = LoadFilteredPointsInfo(taskMethodic);
                if (points.Count == 0)
                {
                    stage = DeviceTaskMethodicStatus.ErrorOnGetProcessedResults;
                    points = LoadProcessedPointsInfo(taskMethodic);
                    if (points.All(o => o.PointResults.Channels.Count == 0))
                    {
                        // Nothing was measured for this task methodic.
                        if (measurements != null)
                        {
                            DeleteResults(taskMethodic);
                            SetStatus(taskMethodic, DeviceTaskMethodicStatus.CannotBeCalculated, null);
                        }
                        return null;
                    }

                    stage = DeviceTaskMethodicStatus.ErrorOnFilter;
                    SerializePointsInfo(points, positions, GetFilteredResultsFilePath(taskMethodic));
                }

                stage = DeviceTaskMethodicStatus.ErrorOnCalculate;
                ResultContext context = CurveCalculator.Calculate(points,
                    taskMethodic.Methodic.ChannelSettings.ToList().Select(o => new KeyValuePair<string, string>(o.ChannelName, o.CalculationSettings)));

                stage = DeviceTaskMethodicStatus.UnknownError;
                StoreResults(task, taskMethodic, context);
                SetStatus(taskMethodic, ResultsLevel(context), null);
                return context;
            }
            catch (Exception ex)
            {
                SetStatus(taskMethodic, stage, ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The task methodic's processed points: for each of its positions, the measured curves
        /// in its methodic's channels. A placed position keeps its point when nothing was measured
        /// there, so that the calculation reports it as not measured.
        /// </summary>
        private static void StoreProcessedPoints(DeviceTaskMethodic taskMethodic, List<DeviceTaskMethodicPosition> positions, IList<DeviceMeasurement> measurements)
        {
            List<string> channels = taskMethodic.Methodic.ChannelSettings.ToList().Select(o => o.ChannelName).ToList();
            var points = new List<PointInfo>();
            foreach (DeviceTaskMethodicPosition position in positions)
            {
                var point = new PointInfo { Position = position.PositionNum };
                foreach (DeviceMeasurement measurement in measurements.Where(o => o.Position == position.PositionNum && channels.Contains(o.Channel)))
                {
                    point.PointResults.Channels[measurement.Channel] = new ChannelContext(measurement.Values);
                }
                if (point.PointResults.Channels.Count > 0 || position.IdSample != null || position.IdReagent != null)
                {
                    points.Add(point);
                }
            }

            SerializePointsInfo(points, positions, GetProcessedResultsFilePath(taskMethodic));
            DeleteFile(GetFilteredResultsFilePath(taskMethodic));
        }

        /// <summary>
        /// Replaces the task methodic's results with the calculated ones. A sample's result is
        /// stored under its order when this task methodic holds the order, which then is Complete.
        /// New sample results wait for validation, so a Checked task becomes Burned again.
        /// </summary>
        private static void StoreResults(DeviceTask task, DeviceTaskMethodic taskMethodic, ResultContext context)
        {
            DeleteResults(taskMethodic);
            DateTime now = DateTime.Now;
            long idTaskMethodic = taskMethodic.Id;
            bool anySampleResult = false;

            foreach (EndResult result in context.SamplesResults)
            {
                long idSample = result.IdSample.Value;
                SampleOrder order = SampleOrder.SingleOrDefault(o => o.IdSample == idSample && o.IdTaskMethodic == idTaskMethodic);
                if (order == null)
                {
                    continue;
                }

                var sampleResult = new SampleResult
                                       {
                                           IdOrder = order.Id,
                                           IdTaskMethodic = idTaskMethodic,
                                           IdTask = taskMethodic.IdTask,
                                           ResultStatus = (int)ResultStatus.New,
                                           CreatedOn = now,
                                           ModifiedOn = now
                                       };
                sampleResult.Save();
                ExtractTestResults<SampleResultSet>(result, o =>
                                                                {
                                                                    o.CreatedOn = now;
                                                                    o.ModifiedOn = now;
                                                                    o.Save();
                                                                }, sampleResult.Id);

                order.Status = (int)OrderStatus.Complete;
                order.Save();
                anySampleResult = true;
            }

            foreach (EndResult result in context.ReagentsResults)
            {
                var runResult = new RunResult
                                    {
                                        IdReagent = result.IdReagent.Value,
                                        IdTaskMethodic = idTaskMethodic,
                                        IdTask = taskMethodic.IdTask,
                                        CreatedOn = now,
                                        ModifiedOn = now
                                    };
                runResult.Save();
                ExtractTestResults<RunResultSet>(result, o =>
                                                             {
                                                                 o.CreatedOn = now;
                                                                 o.ModifiedOn = now;
                                                                 o.Save();
                                                             }, runResult.Id);
            }

            if (anySampleResult && task.Status == (int)DeviceTaskStatus.Checked)
            {
                task.Status = (int)DeviceTaskStatus.Burned;
                task.Save();
            }
        }

        /// <summary>
        /// Green when every test value was calculated, Yellow when some were not, Red when none was.
        /// </summary>
        private static DeviceTaskMethodicStatus ResultsLevel(ResultContext context)
        {
            List<TestResult> tests = context.SamplesResults.Concat(context.ReagentsResults).SelectMany(o => o.Tests).ToList();
            if (tests.Count == 0 || tests.All(o => o.IsError))
            {
                return DeviceTaskMethodicStatus.Red;
            }
            return tests.Any(o => o.IsError) ? DeviceTaskMethodicStatus.Yellow : DeviceTaskMethodicStatus.Green;
        }

        private static void SetStatus(DeviceTaskMethodic taskMethodic, DeviceTaskMethodicStatus status, string errorMessage)
        {
            taskMethodic.Status = (int)status;
            taskMethodic.ErrorMessage = errorMessage;
            taskMethodic.Save();
        }

        /// <summary>
        /// The device of the task's device model, by name; the first one when none has that name.
        /// </summary>
        private static DeviceDriverLib.DeviceModel GetDevice(DeviceTask task)
        {
            DataAccess.Entities.Device device = task.Device;
            string modelName = device != null && device.Model != null ? device.Model.Name : null;
            return App.DeviceModels.FirstOrDefault(o => o.Name == modelName) ?? App.DeviceModels[0];
        }

        private static List<int> PositionNumbers(IEnumerable<DeviceTaskMethodic> taskMethodics)
        {
            return taskMethodics.SelectMany(o => o.DeviceTaskMethodicPositions.ToList()).Select(o => o.PositionNum).Distinct().ToList();
        }

        private static string MethodicNames(IEnumerable<DeviceTaskMethodic> taskMethodics)
        {
            return " (" + string.Join(", ", taskMethodics.Select(o => o.Methodic.Name)) + ")";
        }

        #endregion

        #region Points files

        /// <summary>
        /// The file of the task methodic's filtered points, the ones its calculation works from.
        /// </summary>
        public static string GetFilteredResultsFilePath(DeviceTaskMethodic taskMethodic)
        {
            return Path.Combine(GetResultsFolder(taskMethodic.IdTask), taskMethodic.Id.ToString(CultureInfo.InvariantCulture) + ".filtered.txt");
        }

        private static string GetProcessedResultsFilePath(DeviceTaskMethodic taskMethodic)
        {
            return Path.Combine(GetResultsFolder(taskMethodic.IdTask), taskMethodic.Id.ToString(CultureInfo.InvariantCulture) + ".processed.txt");
        }

        private static string GetResultsFolder(long idTask)
        {
            return Path.Combine(Settings.Default.MethodicFilesPath, Resources.ResultsPath, idTask.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The task methodic's filtered points; empty when it has none.
        /// </summary>
        public static List<PointInfo> LoadFilteredPointsInfo(DeviceTaskMethodic taskMethodic)
        {
            return DeserializePointsInfo(GetFilteredResultsFilePath(taskMethodic));
        }

        /// <summary>
        /// The task methodic's processed points, as the device measured them; empty when it has none.
        /// </summary>
        public static List<PointInfo> LoadProcessedPointsInfo(DeviceTaskMethodic taskMethodic)
        {
            return DeserializePointsInfo(GetProcessedResultsFilePath(taskMethodic));
        }

        /// <summary>
        /// Writes the points of the given positions, in position order, to a points file. What
        /// stands at a position (sample, reagent, colour, name) is taken from its record, the
        /// curves and their exclusion from the point.
        /// </summary>
        public static void SerializePointsInfo(List<PointInfo> points, List<DeviceTaskMethodicPosition> positions, string path)
        {
            var text = new StringBuilder();
            text.AppendLine("# P;<position>;<sample id>;<reagent id>;<colour>;<name>");
            text.AppendLine("# C;<channel>;<excluded>;<values>");
            foreach (DeviceTaskMethodicPosition position in positions.OrderBy(o => o.PositionNum))
            {
                PointInfo point = points.FirstOrDefault(o => o.Position == position.PositionNum);
                if (point == null)
                {
                    continue;
                }

                text.AppendLine(string.Join(";", "P", position.PositionNum.ToString(CultureInfo.InvariantCulture),
                                            IdText(position.IdSample), IdText(position.IdReagent), position.Color ?? string.Empty, PositionName(position)));
                foreach (KeyValuePair<string, ChannelContext> channel in point.PointResults.Channels)
                {
                    text.Append("C;").Append(channel.Key).Append(channel.Value.IsError ? ";1" : ";0");
                    foreach (double value in channel.Value.Curve ?? new double[0])
                    {
                        text.Append(';').Append(value.ToString("R", CultureInfo.InvariantCulture));
                    }
                    text.AppendLine();
                }
            }

            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text.ToString());
        }

        private static List<PointInfo> DeserializePointsInfo(string path)
        {
            var points = new List<PointInfo>();
            if (!File.Exists(path))
            {
                return points;
            }

            PointInfo point = null;
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.StartsWith("P;"))
                {
                    string[] fields = line.Split(new[] { ';' }, 6);
                    point = new PointInfo
                                {
                                    Position = int.Parse(fields[1], CultureInfo.InvariantCulture),
                                    IdSample = fields[2].Length > 0 ? long.Parse(fields[2], CultureInfo.InvariantCulture) : null,
                                    IdReagent = fields[3].Length > 0 ? long.Parse(fields[3], CultureInfo.InvariantCulture) : null,
                                    Color = fields[4].Length > 0 ? (Color)ColorConverter.ConvertFromString(fields[4]) : Colors.Black,
                                    Name = fields[5]
                                };
                    points.Add(point);
                }
                else if (line.StartsWith("C;"))
                {
                    string[] fields = line.Split(';');
                    double[] curve = fields.Skip(3).Select(o => double.Parse(o, NumberStyles.Float, CultureInfo.InvariantCulture)).ToArray();
                    point.PointResults.Channels[fields[1]] = new ChannelContext(curve) { IsError = fields[2] == "1" };
                }
            }
            return points;
        }

        private static string IdText(long? id)
        {
            return id.HasValue ? id.Value.ToString(CultureInfo.InvariantCulture) : string.Empty;
        }

        /// <summary>
        /// The sample's id (prefix, number, suffix), the reagent's name, or the position's number
        /// when the position is only reserved.
        /// </summary>
        private static string PositionName(DeviceTaskMethodicPosition position)
        {
            if (position.IdSample != null)
            {
                Sample sample = position.Sample;
                return sample.Prefix + sample.Number + sample.Suffix;
            }
            if (position.IdReagent != null)
            {
                return position.Reagent.Name;
            }
            return position.PositionNum.ToString(CultureInfo.InvariantCulture);
        }

        private static void DeleteFile(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        #endregion

        #region Deletion

        /// <summary>
        /// Deletes the task methodic's calculated results: its sample results (but those kept as
        /// Old, the history of repeated orders), its run results, its result function parameter
        /// values and graph values. Its points stay.
        /// </summary>
        public static void DeleteResults(DeviceTaskMethodic taskMethodic)
        {
            DeleteResults(taskMethodic, true);
        }

        /// <summary>
        /// Deletes the task methodic with everything that hangs on it: all its results, its
        /// positions and points files. The orders it held are free to be placed again, and a serie
        /// calibrated by it no longer is.
        /// </summary>
        public static void DeleteDeviceTaskMethodic(DeviceTaskMethodic taskMethodic)
        {
            long id = taskMethodic.Id;
            DeleteResults(taskMethodic, false);

            foreach (SampleOrder order in SampleOrder.Find(o => o.IdTaskMethodic == id))
            {
                order.IdTaskMethodic = null;
                order.Status = (int)OrderStatus.New;
                order.Save();
            }

            foreach (ReagentSerie serie in ReagentSerie.Find(o => o.IdCalibrationTaskMethodic == id))
            {
                serie.IdCalibrationTaskMethodic = null;
                serie.CalibrationTaskMethodicIsForced = 0;
                serie.Save();
            }

            DeviceTaskMethodicPosition.Delete(o => o.IdTaskMethodic == id);
            DeleteFile(GetProcessedResultsFilePath(taskMethodic));
            DeleteFile(GetFilteredResultsFilePath(taskMethodic));
            taskMethodic.Delete();
        }

        /// <summary>
        /// Deletes the task with its task methodics (as DeleteDeviceTaskMethodic) and its results folder.
        /// </summary>
        public static void DeleteDeviceTask(DeviceTask task)
        {
            foreach (DeviceTaskMethodic taskMethodic in task.DeviceTaskMethodics.ToList())
            {
                DeleteDeviceTaskMethodic(taskMethodic);
            }

            string folder = GetResultsFolder(task.Id);
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            task.Delete();
        }

        private static void DeleteResults(DeviceTaskMethodic taskMethodic, bool keepOld)
        {
            long id = taskMethodic.Id;
            int old = (int)ResultStatus.Old;
            List<long> sampleResultIds = SampleResult.Find(o => o.IdTaskMethodic == id)
                .Where(o => !keepOld || o.ResultStatus != old).Select(o => o.Id).ToList();
            SampleResultSet.Delete(o => sampleResultIds.Contains(o.IdResult));
            SampleResult.Delete(o => sampleResultIds.Contains(o.Id));

            List<long> runResultIds = RunResult.Find(o => o.IdTaskMethodic == id).Select(o => o.Id).ToList();
            RunResultSet.Delete(o => runResultIds.Contains(o.IdResult));
            RunResult.Delete(o => runResultIds.Contains(o.Id));

            ResultFunctionParameterValue.Delete(o => o.IdDeviceTaskMethodic == id);
            GraphComponentValue.Delete(o => o.IdDeviceTaskMethodic == id);
        }

        #endregion
    }
}
