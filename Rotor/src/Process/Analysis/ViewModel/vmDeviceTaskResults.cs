/*
 * Shows the results of one analysis task as a set of tabs and keeps the task's validation status
 * in step with them. Tab 0 in Data collects every channel and every sample result of the task.
 * Tabs 1 to n follow the task's methodics in order, and each holds its own channel graphs, an
 * optional detailed result and a results list. LoadData fills the graphs from the stored filtered
 * or processed point files. LoadResults fills the results lists, either from the database or from
 * freshly calculated contexts, and placeResults then splits them by methodic. If no results have
 * been saved, the content switches to a task registration editor, and that editor's events call
 * back into Initialize and LoadResults. The constructor subscribes to application events and
 * OnDispose removes those subscriptions.
 */
using CalculationLib;
using ControlLibrary.Popups;
using DataAccess.Entities;
using DataAccess.Enums;
using Rotor.CommonControls;
using Rotor.CommonControls.RepeatAnalyseDialog;
using Rotor.Commands;
using Rotor.Interoperability;
using Rotor.Process.Analysis.View;
using Rotor.Process.Registration.ViewModel;
using Rotor.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using SubSonic.Query;
using Utilities.MVVM;
using Reagent = DataAccess.Entities.Reagent;

namespace Rotor.Process.Analysis.ViewModel
{
    /// <summary>
    ///   Модель представления задачи анализа
    /// </summary>
    public class vmDeviceTaskResults : MultiViewWorkspace<viewDeviceTaskResults>, 
        IRunResultsViewModel
    {
        /// <summary>
        /// Set only in Initialize, to true when the task status is not Checked. It gates the
        /// validate, recalculate and repeat-analyze checks. CheckDeviceTaskStatus does not refresh
        /// it, so it stays as it was until Initialize runs again.
        /// </summary>
        private bool isNChecked;
        /// <summary>
        /// Its DeviceTaskMethodics are walked in the same order by Initialize, LoadData and
        /// RecalculateWhenFilterChanged, so the methodic at position k always lines up with Data[k
        /// + 1].
        /// </summary>
        private readonly DeviceTask taskWithResults;
        /// <summary>
        /// Index into Data, where 0 is the whole-task tab and 1..n are the methodic tabs.
        /// </summary>
        private int selectedDataIndex;
        /// <summary>
        /// Gates LoadResults, CheckDeviceTaskStatus and the handlers for the editor's events.
        /// Initialize only ORs new findings into it, and the noneedResults branch is the one place
        /// that clears it.
        /// </summary>
        private bool haveAnyResultsSaved;
        /// <summary>
        /// Distinct channel names across all methodics, in first-seen order. The position of a name
        /// here equals the position of its ChannelResult in the root tab, and LoadData relies on
        /// that through IndexOf.
        /// </summary>
        private readonly List<string> channels;

        /// <summary>
        /// Номер выделенной вкладки
        /// </summary>
        public int SelectedDataIndex
        {
            get { return selectedDataIndex; }
            set
            {
                // Raises the change notification only when the value actually differs, so setting
                // the same tab again does nothing.
                if (selectedDataIndex != value)
                {
                    selectedDataIndex = value;
                    this.OnPropertyChanged<vmDeviceTaskResults>(o => o.SelectedDataIndex);
                }
            }
        }

        /// <summary>
        /// Данные из выделенной вкладки
        /// </summary>
        public RunData SelectedData
        {
            get
            {
                // Reads Data directly by index, so SelectedDataIndex has to stay below Data.Count.
                // Initialize clamps it for this reason.
                return Data[SelectedDataIndex];
            }
        }

        #region Конструкторы
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="task"></param>
        public vmDeviceTaskResults(DeviceTask task)
            : this(task, false)
        {
        }

        /// <summary>
        /// A field initializer runs before the constructor body, so a failure here is not caught by
        /// the constructor's try block. The value is passed on to the registration editor in
        /// EditTask.
        /// </summary>
        private readonly DeviceDriverLib.DeviceModel device = App.DeviceModels[0];

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="task">открытая задача</param>
        /// <param name="noneedResults">Флаг, указывающий на необходимость пересчёта результатов без нужды в рассчёте постобработки</param>
        public vmDeviceTaskResults(DeviceTask task, bool noneedResults)
        {
            // Any exception during subscription or initialization is shown in a message box and
            // swallowed, so the object still gets constructed even when the failure came before
            // Data was assigned.
            try
            {
                taskWithResults = task;
                // App.EventsManager keeps references to these handlers, so the instance stays
                // reachable and keeps reacting to events until OnDispose detaches them.
                App.EventsManager.OnCalculateFinished += DeviceTaskManager_WorkFinished;
                App.EventsManager.OnRefreshResultList += EventsManager_OnRefreshResultList;
                // Hides the progress dialog that Recalculate shows once the task run has been
                // opened.
                DeviceTaskManager.RunIsOpened += ProgressBarDialog.Hide;

                // Data and channels must both exist before Initialize runs, because Initialize
                // clears them and fills them again.
                Data = new ObservableCollection<RunData>();
                channels = new List<string>();
                Initialize(noneedResults);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, ResourceLibrary.Resources.ResDictionaryText.WarningWord, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Initialize(bool noneedResults)
        {
            // For example, a task with Id 42 is shown as the DeviceTask resource text followed by
            // "№ 42".
            DisplayName = string.Format("{0} № {1}", Resources.DeviceTask, taskWithResults.Id);
            isNChecked = taskWithResults.Status != (int)DeviceTaskStatus.Checked; 

            // Initialize can run again from vmEdit_TaskRecalculated, so every tab is rebuilt from
            // scratch instead of being patched.
            Data.Clear();

            // Data[0] is the whole-task tab. LoadData, both LoadResults overloads, placeResults
            // and CheckDeviceTaskStatus all depend on it sitting at index 0.
            RunData rootData = new RunData(Resources.DeviceTask, RunData.RunDataContext.TaskContext) {Parent = this};
            Data.Add(rootData);

            channels.Clear();

            RunData childData;
            int channelcount;
            
            // Adds one tab per methodic. Their order must match the order LoadData reads them in
            // later.
            foreach (DeviceTaskMethodic taskMethodic in taskWithResults.DeviceTaskMethodics)
            {
                childData = new RunData(taskMethodic.Methodic.Name)
                                {
                                    IdTask = taskWithResults.Id, 
                                    IdTaskMethodic = taskMethodic.Id,
                                    IdMethodic = taskMethodic.IdMethodic,
                                    Parent = this
                                };
                // True as soon as any methodic has a status between Red and Green inclusive.
                haveAnyResultsSaved = haveAnyResultsSaved || (taskMethodic.Status >= (int)DeviceTaskMethodicStatus.Red && taskMethodic.Status <= (int)DeviceTaskMethodicStatus.Green);

                Data.Add(childData);

                // Counts the items added to this tab so the details and results indices point at
                // their real positions. For example, channels A and B plus a calculation function
                // give A at 0, B at 1, details at 2 and results at 3.
                channelcount = 0;
                foreach (ChannelSetting channelsetting in taskMethodic.Methodic.ChannelSettings)
                {
                    // The root tab gets each channel only once. If one methodic has channels A and
                    // B and another has B and C, channels ends up as A, B, C and the root tab
                    // holds three ChannelResults.
                    if (!channels.Contains(channelsetting.ChannelName))
                    {
                        channels.Add(channelsetting.ChannelName);
                        rootData.Data.Add(new ChannelResult(channelsetting.ChannelName));
                    }
                    childData.Data.Add(new ChannelResult(channelsetting.ChannelName));
                    channelcount++;
                }

                // A detailed result tab is added only when the methodic has a result calculation
                // function. Without one, the results index moves down to channelcount.
                if (taskMethodic.Methodic.IdResultCalculationFunction != null)
                {
                    childData.SetDetailsIndex(channelcount++);
                    childData.Data.Add(new DetailedResult(taskMethodic));
                }
                childData.SetResultsIndex(channelcount);
                childData.Data.Add(new RunResults(Resources.ResultsWord, childData));
            }
            // Rebuilding can leave fewer tabs than before. Data always holds at least the root
            // tab, so the clamp never goes below 0.
            if (SelectedDataIndex >= Data.Count)
            {
                SelectedDataIndex = Data.Count - 1;
            }

            // The root results item comes right after its channels, so its index is
            // channels.Count. In the A, B, C example above that index is 3.
            rootData.Data.Add(new RunResults(Resources.ResultsWord, rootData));
            rootData.SetResultsIndex(channels.Count);

            // Three outcomes. With noneedResults, only the graphs are loaded and the results stay
            // hidden. With saved results, the graphs and the stored results are loaded. Otherwise
            // the editor is opened.
            if (noneedResults)
            {
                LoadData();
                // Cleared after the graphs load so the results list stays hidden.
                // vmEdit_TaskRecalculated sets it again when it loads stored results.
                haveAnyResultsSaved = false;
            }
            else
            {
                if (haveAnyResultsSaved)
                {
                    LoadData();
                    LoadResults();
                }
                else
                {
                    EditTask();
                }
            }
            // Recalculated on every Initialize, and the notification is raised by hand because the
            // setter is private and raises nothing.
            ResultsVisibility = haveAnyResultsSaved ? Visibility.Visible : Visibility.Collapsed;
            OnPropertyChanged("ResultsVisibility");
        }

        private void EventsManager_OnRefreshResultList(object sender, DataEventArgs<long> e)
        {
            // Ignores refreshes that this instance sent and refreshes for other tasks. The task id
            // is compared as a long value.
            if (sender != this && e.Data.Equals(taskWithResults.Id))
            {
                LoadResults();
            }
        }

        #endregion

        #region inherited
        /// <summary>
        /// Runs after any calculation in the application, whichever task it was for. This includes
        /// the one RecalculateWhenFilterChanged announces at its end. The graphs are always
        /// reloaded, and the results only when some have been saved.
        /// </summary>
        private void DeviceTaskManager_WorkFinished(object sender, EventArgs e)
        {
            LoadData();
            if (haveAnyResultsSaved)
            {
                LoadResults();
            }
        }

        /// <summary>
        /// Detaches the same three handlers the constructor attached. Without this, the shared
        /// event sources would keep calling into a closed view.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();
            App.EventsManager.OnCalculateFinished -= DeviceTaskManager_WorkFinished;
            App.EventsManager.OnRefreshResultList -= EventsManager_OnRefreshResultList;
            DeviceTaskManager.RunIsOpened -= ProgressBarDialog.Hide;
        }
        #endregion

        /// <summary>
        /// Загрузка данных о процессе измерения
        /// </summary>
        private void LoadData()
        {
            // Clears every tab's dirty flag before the graphs are loaded again.
            foreach (RunData runData in Data)
            {
                runData.IsDirty = false;
            }
            // Each methodic adds its polylines into the root channels as well, so the root
            // channels have to be emptied first or the graphs would pile up on each reload.
            RunData rootData = Data[0];

            foreach (ViewModelBase model in rootData.Data)
            {
                ChannelResult channelResult = model as ChannelResult;
                if (channelResult != null)
                {
                    channelResult.Polylines.Clear();
                }
            }
            // Starts at 1 because Data[0] is the root tab. Each methodic then maps to the next tab
            // in order.
            int dataindex = 1;
            RunData currentrun;

            foreach (DeviceTaskMethodic taskMethodic in taskWithResults.DeviceTaskMethodics)
            {
                currentrun = Data[dataindex++];
                currentrun.RunStatus = (DeviceTaskMethodicStatus)taskMethodic.Status;
                currentrun.ErrorMessage = taskMethodic.ErrorMessage;
                if (taskMethodic.Serie != null)
                {
                    // For example, serie 3 is labelled with the Serie resource text followed by "
                    // 3".
                    currentrun.SerieLabel = string.Format(Resources.Serie + " {0}", taskMethodic.Serie.Serie);
                    // No unless the methodic allows calibration reuse, its status is 7 and its
                    // reagents state is not 5. Otherwise the result is HaveTo or Used when the
                    // serie's calibration methodic is this one, chosen by the forced flag, and CanBe
                    // when it is another one.
                    currentrun.CalibrationState = (taskMethodic.Methodic.IsAllowReuseCalibration == 0 ||
                                                   taskMethodic.Status != (int)DeviceTaskMethodicStatus.Green || taskMethodic.ReagentsState == (int)ReagentsState.ConditionnalyRequiredCalibratorsNotPlaced)
                                                      ? UsabilityForCalibration.No
                                                      : taskMethodic.Serie.IdCalibrationTaskMethodic == taskMethodic.Id
                                                            ? taskMethodic.Serie.CalibrationTaskMethodicIsForced != 0
                                                                  ? UsabilityForCalibration.HaveTo
                                                                  : UsabilityForCalibration.Used
                                                            : UsabilityForCalibration.CanBe;
                }
                // Assigned even when the methodic has no serie, so the tab's serie is cleared in
                // that case.
                currentrun.Serie = taskMethodic.Serie;

                foreach (ViewModelBase model in currentrun.Data)
                {
                    ChannelResult channelResult = model as ChannelResult;
                    if (channelResult != null)
                    {
                        channelResult.Polylines.Clear();
                    }
                }
                // A single title serves the whole view, so after the loop it describes the last
                // methodic that was loaded.
                DataTitle = "Отфильтрованные данные";
                // Filtered points are preferred. Processed points are used only when no filtered
                // points exist or the list comes back empty.
                List<PointInfo> pointscollection = DeviceTaskManager.LoadFilteredPointsInfo(taskMethodic);
                if (pointscollection == null || pointscollection.Count == 0)
                {
                    DataTitle = "Нефильтрованные данные";
                    pointscollection = DeviceTaskManager.LoadProcessedPointsInfo(taskMethodic);
                }

                // With no points of either kind, the editor is opened and the loop stops. The tabs
                // that were not reached keep their cleared graphs and their old status.
                if (pointscollection == null || pointscollection.Count == 0)
                {
                    EditTask();
                    break;
                }

                foreach (PointInfo pointInfo in pointscollection)
                {
                    foreach (KeyValuePair<string, ChannelContext> channel in pointInfo.PointResults.Channels)
                    {
                        // The predicate is built once per channel and captures that channel's key.
                        // It is reused for every value of the channel.
                        Func<ViewModelBase, bool> predicate = null;
                        
                        foreach (KeyValuePair<string, object> channelValue in channel.Value.Values)
                        {
                            // Each value becomes its own polyline, carrying the point's colour,
                            // position and channel name. GetPointsInfo later uses the position and
                            // channel name to find the point again.
                            var polyline = new GraphResult(pointInfo.Name, channel.Value.IsError) { PositionNum = pointInfo.Position, ChannelName = channel.Key, Color = new SolidColorBrush(pointInfo.Color) };
                            // The polyline reports its changes to both its methodic tab and the
                            // root tab. It is the same object shown in both places.
                            polyline.PropertyChanged += currentrun.ResultPropertyChanged;
                            polyline.PropertyChanged += rootData.ResultPropertyChanged;

                            // X is the sample index and Y is the value. For example, the values
                            // [0.1, 0.4] become the points (0, 0.1) and (1, 0.4).
                            double index = 0;
                            // Only sequence values are plotted, and they must be
                            // IEnumerable<double> or the cast throws. The polyline is added to the
                            // root channel found by name index and to the methodic tab's matching
                            // channel.
                            if (channelValue.Value is System.Collections.IEnumerable)
                            {
                                foreach (double graphpoint in (IEnumerable<double>)channelValue.Value)
                                {
                                    polyline.Points.Add(new Point(index++, graphpoint));
                                }
                                ((ChannelResult)rootData.Data[channels.IndexOf(channel.Key)]).Polylines.Add(polyline);
                                // Items in the methodic tab are matched by DisplayName against the
                                // channel key, and Single requires exactly one match.
                                if (predicate == null) predicate = o => o.DisplayName.Equals(channel.Key);
                                ((ChannelResult)currentrun.Data.Single(predicate)).Polylines.Add(polyline);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Загрузка тестовых результатов в соответствии с результатами расчётов, вычисленными только что.
        /// </summary>
        /// <param name="resultContext"></param>
        private void LoadResults(Dictionary<DeviceTaskMethodic, CalculationLib.ResultContext> resultContext)
        {
            // Builds result rows in memory from contexts that were just calculated. Each row gets
            // the status New and a running number.
            RunResults results = Data[0].Results;

            if (results.ResultList == null)
                results.ResultList = new List<SampleResult_ByTask>();
            else
                results.ResultList.Clear();

            // The counter runs across all methodics. For example, 2 samples in the first methodic
            // and 3 in the second are numbered #0 to #4.
            int i = 0;
            string methodicname;
            foreach (KeyValuePair<DeviceTaskMethodic, CalculationLib.ResultContext> vl in resultContext)
            {
                methodicname = vl.Key.Methodic.Name;
                foreach (CalculationLib.EndResult v in vl.Value.SamplesResults)
                {
                    var res = new SampleResult_ByTask
                                  {
                                      IdMethodic = vl.Key.IdMethodic,
                                      IdTask = taskWithResults.Id,
                                      IdTaskMethodic = vl.Key.Id,
                                      MethodicName = methodicname,
                                      ResultStatus = (int)ResultStatus.New,
                                      Number = string.Format("#{0}", i++)
                                  };
                    var errors = new System.Text.StringBuilder();
                    // The callback runs for each result set of the sample. Error results show
                    // their message in brackets after the value and are also gathered one per line
                    // into ErrorMessages.
                    DeviceTaskManager.ExtractTestResults<SampleResultSet>(v, o =>
                                                                {
                        var str = new System.Text.StringBuilder(o.ResultValue);
                        if (o.IsError > 0)
                        {
                            str.AppendFormat("({0})", o.ErrorMessage);
                            errors.AppendLine(o.ErrorMessage);
                        }
                        res.Results.Add(str.ToString());
                                                                }, 0L);
                    res.ErrorMessages = errors.ToString();
                    results.ResultList.Add(res);
                }
            }

            // Fills the methodic tabs from the new list and notifies the root tab.
            placeResults(results.ResultList);
        }

        /// <summary>
        /// Загрузка тестовых результатов, хранимый в SQL БД
        /// </summary>
        private void LoadResults()
        {
            // Loads the stored rows for this task, then fetches all their result sets in a single
            // query whose IN list holds those row ids.
            RunResults results = Data[0].Results;

            results.ResultList = SampleResult_ByTask.Find(o => o.IdTask == taskWithResults.Id);
            // With no stored rows, the query is skipped and placeResults just empties the methodic
            // tabs.
            if (results.ResultList.Count > 0)
            {
                SubSonic.Query.Constraint sub = new Select(new ROTOR_DB_dboDB().Provider, 
                                                  SampleResultSetsTable.IdResultColumn + " AS IdResult",
                                                  SampleResultSetsTable.ResultValueColumn + " AS ResultValue",
                                                  "IsError", "ErrorMessage").
                                        From<SampleResultSet>().
                                        Where(SampleResultSetsTable.IdResultColumn);
                var query = sub.In(results.ResultList.Select(o => o.Id));
                var resultSets = query.ExecuteTypedList<SampleResultSet>();
                SampleResult_ByTask result = null;
                foreach (var resultSet in resultSets)
                {
                    // The last row found is reused while consecutive sets share its IdResult, and
                    // a new search runs only when the id changes. Rows come from the IN list, so
                    // First always has a match.
                    if (result == null || result.Id != resultSet.IdResult)
                    {
                        result = results.ResultList.First(o => o.Id == resultSet.IdResult);
                    }
                    var resultText = new System.Text.StringBuilder(resultSet.ResultValue);
                    if (resultSet.IsError > 0)
                    {
                        resultText.AppendFormat("({0})", resultSet.ErrorMessage);
                        // Each error message is added after a line break. For one error "E",
                        // ErrorMessages becomes "\r\nE".
                        result.ErrorMessages = string.Concat(result.ErrorMessages, "\r\n", resultSet.ErrorMessage);
                    }
                    result.Results.Add(resultText.ToString());
                }
            }
            placeResults(results.ResultList);
        }

        /// <summary>
        /// Распределяет результаты по вкладкам в соответствии с их типами
        /// </summary>
        /// <param name="ResultList">Список результатов</param>
        private void placeResults(IEnumerable<SampleResult_ByTask> ResultList)
        {
            // The task tab keeps the full list, which LoadResults may have replaced.
            Data[0].Results.OnResultListPropertyChanged();
            // Each methodic tab receives the results whose IdMethodic matches its own. For
            // example, rows for methodics 5, 5 and 7 put two rows in the tab for methodic 5 and
            // one in the tab for methodic 7.
            for (int i = 1; i < Data.Count; i++)
            {
                // The list is created the first time and cleared on later calls, so the tabs never
                // hold results from an earlier load.
                if (Data[i].Results.ResultList == null)
                {
                    Data[i].Results.ResultList = new ObservableCollection<SampleResult_ByTask>();
                }
                else
                {
                    Data[i].Results.ResultList.Clear();
                }

                foreach (SampleResult_ByTask result in ResultList)
                {
                    if (result.IdMethodic == Data[i].IdMethodic)
                        Data[i].Results.ResultList.Add(result);
                }
                // Notifies each tab after its list is complete so the view refreshes once per tab.
                Data[i].Results.OnResultListPropertyChanged();
            }
        }
        /// <summary>
        /// Обработка события о завершении редактирования данных задачи
        /// </summary>
        /// <param name="calculatedResults">Рассчитанные результаты</param>
        private void vmEdit_TaskRecalculated(IMultiViewWorkspace sender, Dictionary<DeviceTaskMethodic, CalculationLib.ResultContext> calculatedResults)
        {
            // Rebuilds the tabs and graphs with the results hidden. Freshly calculated results are
            // then shown unsaved. Without them, the stored results are loaded and the results list
            // is made visible.
            Initialize(true);
            if (calculatedResults != null)
            {
                LoadResults(calculatedResults);
            }
            else
            {
                haveAnyResultsSaved = true;
                LoadResults();
                ResultsVisibility = Visibility.Visible;
                OnPropertyChanged("ResultsVisibility");
            }
            // After this, closing the editor no longer closes this workspace.
            sender.RequestClose -= vmEdit_RequestClose;
        }

        /// <summary>
        /// Collapsed while no results have been saved. Initialize and vmEdit_TaskRecalculated set
        /// it and raise its notification by hand.
        /// </summary>
        public Visibility ResultsVisibility { get; private set; }

        #region Commands

        /// <summary>
        /// Index 0 is the whole-task tab and 1..n are the methodic tabs, in the order of the task's
        /// methodics.
        /// </summary>
        public ObservableCollection<RunData> Data { get; set; }

        #region ValidateAllCommand

        /// <summary>
        /// Проверяет возможность верификации всех результатов
        /// </summary>
        public bool CanExecuteValidateAllCommand(ValidateCommandParameter parameter)
        {
            return isNChecked && SelectedData != null && SelectedData.Results.CanExecuteValidateAllCommand(parameter);
        }

        public bool CanValidateTask(ValidateCommandParameter parameter)
        {
            // Always checks the root tab's full list, whichever tab is selected.
            return isNChecked && Data[0].Results.CanExecuteValidateAllCommand(parameter);
        }

        #endregion
        
        #region RecalculateCommand

        /// <summary>
        /// Проверка возможности перерасчета тестовых результатов
        /// </summary>
        public bool CanRecalculate()
        {
            // The whole-task tab is recognised by its DisplayName matching the DeviceTask resource
            // text, so recalculation is offered only on methodic tabs.
            return isNChecked && SelectedData != null && !SelectedData.DisplayName.Equals(Resources.DeviceTask);
        }

        #endregion

        #region ValidateCommand
        /// <summary>
        /// Верификация выбранных тестовых результатов
        /// </summary>
        public void Validate(ValidateCommandParameter parameter)
        {
            // Validates in the selected tab first, then works out the task status again from the
            // root list.
            SelectedData.Results.Validate(parameter);

            CheckDeviceTaskStatus();
        }

        private void CheckDeviceTaskStatus()
        {
            // Does nothing when no results have been saved. Otherwise it saves the new task status
            // and notifies the authorized list with this instance as the sender.
            if (!haveAnyResultsSaved) return;
            // All is true on an empty list, so a task without results gets status 2. Results
            // replaced by a repeat (3) are done with; any other result that is neither 1 nor 2
            // sets the task back to 1.
            if (Data[0].Results.ResultList.All(o => o.ResultStatus == (int)ResultStatus.Authorized || o.ResultStatus == (int)ResultStatus.Rejected || o.ResultStatus == (int)ResultStatus.Old))
            {
                taskWithResults.Status = (int)DeviceTaskStatus.Checked;
            }
            else
            {
                taskWithResults.Status = (int)DeviceTaskStatus.Burned;
            }
            taskWithResults.Save();
            App.EventsManager.RefreshAuthorizedList(this);
        }
        #endregion

        public void ValidateAll(ValidateCommandParameter parameter)
        {
            // Works on the selected tab only. ValidateTask does the same over the root tab's full
            // list.
            SelectedData.Results.ValidateAll(parameter);
            CheckDeviceTaskStatus();
        }

        public void ValidateTask(ValidateCommandParameter parameter)
        {
            Data[0].Results.ValidateAll(parameter);
            CheckDeviceTaskStatus();
        }
        #region RecalculateCommand

        /// <summary>
        /// Запуск перерасчета тестовых результатов
        /// </summary>
        public void Recalculate()
        {
            // The progress dialog is hidden by the RunIsOpened handler attached in the
            // constructor.
            ProgressBarDialog.Show();
            DeviceTaskManager.OpenTaskRun(DeviceTaskMethodic.SingleOrDefault(o => o.Id == SelectedData.IdTaskMethodic));            
        }
        #endregion

        #region RepeatAnalyzeCommand

        /// <summary>
        /// Рассчитывает набор тестов
        /// </summary>
        public void RepeatAnalyze()
        {
            // The status is checked against the current list, and after that the stored results
            // are loaded again from the database.
            SelectedData.Results.RepeatAnalyze();

            CheckDeviceTaskStatus();
            
            LoadResults();
        }

        #endregion
        #region RepeatAnalyze4AllCommand

        /// <summary>
        /// Запускает перерасчет всех выбранных тестов
        /// </summary>
        public void RepeatAnalyze4All()
        {
            // Follows the same order as RepeatAnalyze: act on the selected tab, update the status,
            // then reload the stored results.
            SelectedData.Results.RepeatAnalyze4All();

            CheckDeviceTaskStatus();

            LoadResults();
        }

        /// <summary>
        /// Возможно ли запустить перерасчет всех выбранных тестов
        /// </summary>
        /// <returns></returns>
        public bool CanRepeatAnalyze4All()
        {
            return isNChecked && SelectedData != null && SelectedData.Results.CanExecuteRepeatAnalyzeAllCommand();
        }
        #endregion


        #region RepeatAnalyzeCommand

        /// <summary>
        /// Проверяет результаты обработки данных теста
        /// </summary>
        public bool CanExecuteRepeatAnalyzeCommand()
        {
            return isNChecked && SelectedData != null && SelectedData.Results.CanExecuteRepeatAnalyzeCommand();
        }
        #endregion


        #region EditCommand

        /// <summary>
        /// Редактирование данных результатов анализа
        /// </summary>
        public void EditTask()
        {
            // Opens the registration editor with general data locked. Its three events are wired
            // back here, and ChangeContent swaps it in as the visible content.
            vmTaskRegistration vw = new vmTaskRegistration(taskWithResults, device) {CanChangeGeneralData = false};
            vw.TaskRecalculated += vmEdit_TaskRecalculated;
            vw.TaskDataUpdated += vmEdit_TaskDataUpdated;
            vw.RequestClose += vmEdit_RequestClose;
            ChangeContent(vw);
        }
        #endregion

        #region ValidateCommand


        /// <summary>
        /// Возможно ли верифицировать результаты задачи
        /// </summary>
        public bool CanExecuteValidateCommand(ValidateCommandParameter parameter)
        {
            return isNChecked && SelectedData != null && SelectedData.Results.CanExecuteValidateCommand(parameter);
        }
        #endregion

        private void vmEdit_TaskDataUpdated(IMultiViewWorkspace sender)
        {
            // Graphs are reloaded only when saved results exist. Detaching RequestClose then keeps
            // this workspace open when the editor closes.
            if (!haveAnyResultsSaved) return;
            LoadData();
            sender.RequestClose -= vmEdit_RequestClose;
        }

        private void vmEdit_RequestClose(object sender, EventArgs e)
        {
            // With no saved results there is nothing to show, so closing the editor closes this
            // workspace too.
            if (!haveAnyResultsSaved)
                CloseCommand.Execute(null);
        }

        public string DataTitle { get; private set; }

        #region repeat

        /// <summary>
        /// Перезапуск анализа данных уже выполненной задачи. Исходные данные остаются неизменными.
        /// </summary>
        public void RepeatTaskAnalyze()
        {
            // A null return means the dialog was cancelled and nothing changes.
            RepeatAnalyseData repeatdata = RepeatAnalyseDialog.Show(Resources.WelcomeText, true);
            if (repeatdata != null)
            {
                DeviceTask repeatTask;

                // Удаляем прежние результаты расчетов
                RunResults.repeatsResults(repeatdata, Data[0].Results.ResultList);
                // Stored results of every methodic are deleted whether or not the task data is
                // copied.
                foreach (DeviceTaskMethodic taskMethodic in taskWithResults.DeviceTaskMethodics)
                {
                    DeviceTaskManager.DeleteResults(taskMethodic);
                }

                // Copies the task, then each of its methodics, then their positions. Each Save
                // must come before its Id is used by the child records.
                if (repeatdata.IsSaveTaskData)
                {
                    // Задача с методиками для повторного запуска
                    repeatTask = new DeviceTask()
                                         {
                                             IdCompatibility = taskWithResults.IdCompatibility,
                                             IdDevice = taskWithResults.IdDevice,
                                             RotorIndex = taskWithResults.RotorIndex
                                         };
                    repeatTask.Save();

                    foreach (DeviceTaskMethodic taskMethodic in taskWithResults.DeviceTaskMethodics)
                    {
                        var repeatTaskMethodic = new DeviceTaskMethodic()
                                                               {
                                                                   Color = taskMethodic.Color,
                                                                   IdSerie = taskMethodic.IdSerie,
                                                                   IdMethodic = taskMethodic.IdMethodic,
                                                                   IdTask = repeatTask.Id
                                                               };
                        repeatTaskMethodic.Save();

                        foreach (DeviceTaskMethodicPosition position in taskMethodic.DeviceTaskMethodicPositions)
                        {
                            var repeatPosition = new DeviceTaskMethodicPosition()
                                                         {
                                                             Color = position.Color,
                                                             IdReagent = position.IdReagent,
                                                             IdSample = position.IdSample,
                                                             PositionNum = position.PositionNum,
                                                             IdTaskMethodic = repeatTaskMethodic.Id
                                                         };
                            repeatPosition.Save();
                        }

                        // Selects the sample orders for this methodic whose samples sit on
                        // positions of the old methodic, and moves them to the new methodic.
                        var dbprovider = new ROTOR_DB_dboDB().Provider;
                        
                        IEnumerable<SampleOrder> sampleorders = new Select(dbprovider).
                                            From<SampleOrder>().
                                            Where(SampleOrdersTable.IdSampleColumn).
                                            In(new Select(dbprovider, DeviceTaskMethodicPositionsTable.IdSampleColumn).
                                                   From<DeviceTaskMethodicPosition>().
                                                   Where(
                                                       DeviceTaskMethodicPositionsTable.IdTaskMethodicColumn).IsEqualTo(
                                                       taskMethodic.Id)).          
                                            And(SampleOrdersTable.IdMethodicColumn).IsEqualTo(
                                                   repeatTaskMethodic.IdMethodic).
                                            ToList<SampleOrder>().Distinct();

                        foreach (SampleOrder sampleOrder in sampleorders)
                        {
                            sampleOrder.IdTaskMethodic = repeatTaskMethodic.Id;
                            sampleOrder.Save();
                        }
                    }
                }

                
                // The original task is marked Checked in both cases, which disables
                // CanExecuteRepeatTaskAnalyzeCommand for it. The workspace then closes and the
                // task list refreshes.
                taskWithResults.Status = (int)DeviceTaskStatus.Checked;
                taskWithResults.Save();

                CloseCommand.Execute(null);
                App.EventsManager.RefreshTaskList();
            }
        }
        /// <summary>
        /// Возможно ли повторить расчет уже выполненной задачи
        /// </summary>
        /// <returns></returns>
        public bool CanExecuteRepeatTaskAnalyzeCommand()
        {
            return taskWithResults.Status != (int)DeviceTaskStatus.Checked;
        }
        #endregion
        #endregion

        #region ViewOldResultsCommand
        /// <summary>
        /// Возможно ли отобразить ранее сохраненные тестовые результаты
        /// </summary>
        public bool CanExecuteViewOldResults()
        {
            return SelectedData != null && SelectedData.Results.CanExecuteViewOldResults();
        }

        /// <summary>
        /// Отображение ранее сохраненных тестовых результатов
        /// </summary>
        public void ViewOldResults()
        {
            SelectedData.Results.ViewOldResults();
        }
        #endregion

        public void SetCalibrationRun()
        {
            SelectedData.SetIsCalibrationRun(); 
        }


        public void RecalculateWhenFilterChanged(RunData data)
        {
           // On the whole-task tab every methodic is recalculated; on a methodic tab only that
           // one. Each gets its points rebuilt, written to the filtered file and recalculated.
           if (data.DataContextKind == RunData.RunDataContext.TaskContext)
           {
               int dindex = 1;
               var taskMethodics = taskWithResults.DeviceTaskMethodics.ToList();
               try
               {
                   // With several methodics the dialog shows a bar up to their count. The value
                   // starts at 1 and reaches the count on the last methodic.
                   if (taskMethodics.Count > 1)
                   {
                       ProgressBarDialog.Show(0, taskMethodics.Count);
                   }
                   else
                   {
                       ProgressBarDialog.Show();
                   }
                   foreach (var taskMethodic in taskMethodics)
                   {
                       ProgressBarDialog.Value = dindex;
                       // Data[dindex] is the tab built for this methodic because both follow the
                       // same methodic order.
                       List<PointInfo> pointscollection = GetPointsInfo(taskMethodic, Data[dindex]);
                       DeviceTaskManager.SerializePointsInfo(pointscollection, taskMethodic.DeviceTaskMethodicPositions.ToList(), DeviceTaskManager.GetFilteredResultsFilePath(taskMethodic));
                       DeviceTaskManager.RecalculateTaskMethodicFromLocalData(taskMethodic);
                       dindex++;
                   }
               }
               finally
               {
                   // The dialog is hidden even on failure. The exception still propagates, so the
                   // calculate-finished notice below is not sent.
                   ProgressBarDialog.Hide();
               }
           }
           else
           {
               try
               {
                   DeviceTaskMethodic taskMethodic = DeviceTaskMethodic.SingleOrDefault(o => o.Id == data.IdTaskMethodic);
                   List<PointInfo> pointscollection = GetPointsInfo(taskMethodic, data);
                   DeviceTaskManager.SerializePointsInfo(pointscollection, taskMethodic.DeviceTaskMethodicPositions.ToList(), DeviceTaskManager.GetFilteredResultsFilePath(taskMethodic));
                   // In the single-methodic path, the dialog is shown only after the points have
                   // been written.
                   ProgressBarDialog.Show();
                   DeviceTaskManager.RecalculateTaskMethodicFromLocalData(taskMethodic);
               }
               finally
               {
                   ProgressBarDialog.Hide();
               }
           }
            // Raises the event that DeviceTaskManager_WorkFinished handles, so the graphs are
            // reloaded from the filtered file just written.
            App.EventsManager.SendCalculateFinished();
        }

        /// <summary>
        /// Starts from the stored filtered points, or the processed ones while none are filtered,
        /// and sets each channel's error flag from the user's filtering, matched by position.
        /// Polylines without a matching point are skipped. The list is then written to the
        /// filtered file, which LoadData prefers.
        /// </summary>
        private static List<PointInfo> GetPointsInfo(DeviceTaskMethodic taskMethodic, RunData data)
        {
            List<PointInfo> pointscollection = DeviceTaskManager.LoadFilteredPointsInfo(taskMethodic);
            if (pointscollection.Count == 0)
                pointscollection = DeviceTaskManager.LoadProcessedPointsInfo(taskMethodic);
            foreach (ViewModelBase viewmodel in data.Data)
            {
                ChannelResult channelResult = viewmodel as ChannelResult;
                if (channelResult != null)
                {
                    foreach (GraphResult result in channelResult.Polylines)
                    {
                        // Finds the first point at the polyline's position. A channel with several
                        // values yields several polylines for the same point, and the last one
                        // visited sets the flag.
                        PointInfo pnt = pointscollection.FirstOrDefault(o => o.Position ==  result.PositionNum);
                        if (pnt != null)
                        {
                            // For example, a polyline filtered out at position 3 marks that
                            // channel as an error on point 3.
                            pnt.PointResults.Channels[result.ChannelName].IsError = result.IsFiltered;
                        }
                    }
                }
            }
            return pointscollection;
        }
    }
}
