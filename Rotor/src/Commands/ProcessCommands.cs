/*
 * Defines a fixed set of application-wide routed commands for results, tasks, analysis runs,
 * calibration and sample series, each exposed as a static property. The static constructor creates
 * every command once, before any of them is first used, so each property holds the same instance
 * for the life of the process. The commands carry no logic of their own: views attach
 * CommandBindings whose handlers decide whether a command can run and what it does.
 */
using System.Windows.Input;

namespace Rotor.Commands
{
    /// <summary>
    /// Static holder only: the class has no instance members, so no instance of it is ever needed.
    /// </summary>
    public class ProcessCommands
    {
        #region ViewOldResults
        /// <summary>
        /// The private setters keep assignment inside the static constructor. Other code can read
        /// each command but not replace it, so bindings made against one instance keep matching the
        /// sources that raise it later.
        /// </summary>
        public static RoutedUICommand ViewOldResults { get; private set; }
        #endregion

        #region ValidateResults
        public static RoutedUICommand ValidateResults { get; private set; }
        #endregion

        #region PrintResults
        public static RoutedUICommand PrintResults { get; private set; }
        #endregion

        #region PrintAllResults
        public static RoutedUICommand PrintAllResults { get; private set; }
        #endregion

        #region ValidateAllResults
        public static RoutedUICommand ValidateAllResults { get; private set; }
        #endregion

        #region ValidateTaskResults
        public static RoutedUICommand ValidateTaskResults { get; private set; }
        #endregion

        #region StartDeviceTask
        public static RoutedUICommand StartDeviceTask { get; private set; }
        #endregion

        #region CalculateDeviceTask
        public static RoutedUICommand CalculateDeviceTask { get; private set; }
        #endregion

        #region RecalculateTask
        public static RoutedUICommand RecalculateTask { get; private set; }
        #endregion

        #region CancelResultAuthorization
        public static RoutedUICommand CancelResultAuthorization { get; private set; }
        #endregion

        #region CancelAllResultAuthorization
        public static RoutedUICommand CancelAllResultAuthorization { get; private set; }
        #endregion

        #region RepeatAnalyze
        public static RoutedUICommand RepeatAnalyze { get; private set; }
        #endregion

        #region RepeatTaskAnalyze
        public static RoutedUICommand RepeatTaskAnalyze { get; private set; }
        #endregion

        #region SetCalibrationRun
        public static RoutedUICommand SetCalibrationRun { get; private set; }
        #endregion

        #region
        public static RoutedUICommand RegisterNewSerie { get; private set; }
        #endregion

        #region
        public static RoutedUICommand RepeatAnalyze4All { get; private set; }
        #endregion
        #region

        public static RoutedUICommand RecalculateOnFilterChanged { get; private set; }

        #endregion

        /// <summary>
        /// Runs once, before any command property is first read. Each command gets its property
        /// name as both its display text and its name, with ProcessCommands as the owner type.
        /// Renaming a property without changing its strings leaves the text and name out of step
        /// with it.
        /// </summary>
        static ProcessCommands()
        {
            // No input gestures are passed, so these commands fire only from controls or code that
            // invoke them, not from keyboard shortcuts defined here.
            ViewOldResults = new RoutedUICommand("ViewOldResults", "ViewOldResults", typeof(ProcessCommands));
            ValidateResults = new RoutedUICommand("ValidateResults", "ValidateResults", typeof(ProcessCommands));
            PrintResults = new RoutedUICommand("PrintResults", "PrintResults", typeof(ProcessCommands));
            PrintAllResults = new RoutedUICommand("PrintAllResults", "PrintAllResults", typeof(ProcessCommands));
            ValidateAllResults = new RoutedUICommand("ValidateAllResults", "ValidateAllResults", typeof(ProcessCommands));
            ValidateTaskResults = new RoutedUICommand("ValidateTaskResults", "ValidateTaskResults", typeof(ProcessCommands));
            StartDeviceTask = new RoutedUICommand("StartDeviceTask", "StartDeviceTask", typeof(ProcessCommands));
            CalculateDeviceTask = new RoutedUICommand("CalculateDeviceTask", "CalculateDeviceTask", typeof(ProcessCommands));
            RecalculateTask = new RoutedUICommand("RecalculateTask", "RecalculateTask", typeof(ProcessCommands));
            CancelResultAuthorization = new RoutedUICommand("CancelResultAuthorization", "CancelResultAuthorization", typeof(ProcessCommands));
            CancelAllResultAuthorization = new RoutedUICommand("CancelAllResultAuthorization", "CancelAllResultAuthorization", typeof(ProcessCommands));
            RepeatAnalyze = new RoutedUICommand("RepeatAnalyze", "RepeatAnalyze", typeof(ProcessCommands));
            RepeatTaskAnalyze = new RoutedUICommand("RepeatTaskAnalyze", "RepeatTaskAnalyze", typeof(ProcessCommands));
            SetCalibrationRun = new RoutedUICommand("SetCalibrationRun", "SetCalibrationRun", typeof(ProcessCommands));
            RegisterNewSerie = new RoutedUICommand("RegisterNewSerie", "RegisterNewSerie", typeof(ProcessCommands));
            RepeatAnalyze4All = new RoutedUICommand("RepeatAnalyze4All", "RepeatAnalyze4All", typeof(ProcessCommands));
            // A command declared above but left out of this constructor would stay null, and any
            // binding or source using it would get null at runtime.
            RecalculateOnFilterChanged = new RoutedUICommand("RecalculateOnFilterChanged", "RecalculateOnFilterChanged", typeof(ProcessCommands));
        }
    }
}
