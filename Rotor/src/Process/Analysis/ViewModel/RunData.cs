using System.Collections.ObjectModel;
using System.ComponentModel;
using DataAccess.Entities;
using DataAccess.Enums;
using Utilities.MVVM;

namespace Rotor.Process.Analysis.ViewModel
{
    /// <summary>
    /// One tab of the task results: the whole task (TaskContext) or one methodic of it
    /// (MethodicContext). Data holds the tab's pages in the order vmDeviceTaskResults builds them:
    /// a ChannelResult per channel, then the DetailedResult when the methodic has a result
    /// function, then the RunResults.
    /// </summary>
    public class RunData : ViewModelBase
    {
        public enum RunDataContext
        {
            TaskContext,
            MethodicContext
        }

        private int detailsIndex = -1;
        private int resultsIndex = -1;
        private bool isDirty;
        private DeviceTaskMethodicStatus runStatus;
        private string errorMessage;
        private string serieLabel;
        private UsabilityForCalibration calibrationState;
        private ReagentSerie serie;

        /// <summary>
        /// A methodic tab.
        /// </summary>
        public RunData(string displayName)
            : this(displayName, RunDataContext.MethodicContext)
        {
        }

        public RunData(string displayName, RunDataContext context)
        {
            DisplayName = displayName;
            DataContextKind = context;
            Data = new ObservableCollection<ViewModelBase>();
        }

        #region Properties

        /// <summary>
        /// The results view model the tab belongs to.
        /// </summary>
        public vmDeviceTaskResults Parent { get; set; }

        public long IdTask { get; set; }
        public long IdTaskMethodic { get; set; }
        public long IdMethodic { get; set; }

        public RunDataContext DataContextKind { get; private set; }

        public ObservableCollection<ViewModelBase> Data { get; private set; }

        /// <summary>
        /// The detailed results page, or null when the methodic has no result function.
        /// </summary>
        public DetailedResult Details
        {
            get { return detailsIndex < 0 || detailsIndex >= Data.Count ? null : Data[detailsIndex] as DetailedResult; }
        }

        /// <summary>
        /// The results page, the one placed at the index given to SetResultsIndex.
        /// </summary>
        public RunResults Results
        {
            get { return resultsIndex < 0 || resultsIndex >= Data.Count ? null : Data[resultsIndex] as RunResults; }
        }

        /// <summary>
        /// Set when the user changes the filtering of a curve; cleared when the data is loaded again.
        /// </summary>
        public bool IsDirty
        {
            get { return isDirty; }
            set
            {
                if (isDirty != value)
                {
                    isDirty = value;
                    OnPropertyChanged("IsDirty");
                }
            }
        }

        public DeviceTaskMethodicStatus RunStatus
        {
            get { return runStatus; }
            set
            {
                runStatus = value;
                OnPropertyChanged("RunStatus");
            }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
            set
            {
                errorMessage = value;
                OnPropertyChanged("ErrorMessage");
            }
        }

        public string SerieLabel
        {
            get { return serieLabel; }
            set
            {
                serieLabel = value;
                OnPropertyChanged("SerieLabel");
            }
        }

        public UsabilityForCalibration CalibrationState
        {
            get { return calibrationState; }
            set
            {
                calibrationState = value;
                OnPropertyChanged("CalibrationState");
            }
        }

        public ReagentSerie Serie
        {
            get { return serie; }
            set
            {
                serie = value;
                OnPropertyChanged("Serie");
            }
        }

        #endregion

        #region Methods

        public void SetDetailsIndex(int index)
        {
            detailsIndex = index;
        }

        public void SetResultsIndex(int index)
        {
            resultsIndex = index;
        }

        /// <summary>
        /// Subscribed to every curve shown in the tab: changing a curve's filtering makes the tab
        /// dirty, so it can be recalculated.
        /// </summary>
        public void ResultPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsFiltered")
            {
                IsDirty = true;
            }
        }

        public bool CanRecalculate()
        {
            return IsDirty;
        }

        /// <summary>
        /// Recalculates the tab's methodic (or every methodic of the task) with the curves as the
        /// user has filtered them.
        /// </summary>
        public void Recalculate()
        {
            Parent.RecalculateWhenFilterChanged(this);
        }

        /// <summary>
        /// Makes this run the calibration of its serie, set by the user (forced).
        /// </summary>
        public void SetIsCalibrationRun()
        {
            Serie.IdCalibrationTaskMethodic = IdTaskMethodic;
            Serie.CalibrationTaskMethodicIsForced = 1;
            Serie.Save();
            CalibrationState = UsabilityForCalibration.HaveTo;
            App.EventsManager.RefreshTaskList();
        }

        #endregion
    }
}
