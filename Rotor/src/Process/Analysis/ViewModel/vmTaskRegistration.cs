/*
 * Runs a three-step wizard that registers or edits a device task. The user picks a unit of the
 * device, then a compatibility group, then places samples, reagents or reserved slots of the
 * group's methodics onto the unit's numbered positions. MethodicsPositions is the shared board. It
 * holds one Position row per free number, while a methodic needing N reaction mixes holds one
 * merged row with N consecutive numbers. GetAvailablePositions and GetAvailableRanges find runs of
 * numbers, CapturePositions merges them, SplitPosition and CleanPosition release them, and each
 * change ends in UpdateMethodicReagentsStatus. Save writes the task from the board after
 * DeleteRemovedData; SaveAndClose, RunTask and RecalculateTask all call it first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using ControlLibrary.Popups;
using ControlLibrary.Popups.EditBoxes;
using DataAccess;
using DataAccess.Entities;
using DataAccess.Enums;
using DataAccess.Providers;
using DeviceDriverLib;
using MethodicDescriptionLib;
using Rotor.CommonControls;
using Rotor.Process.Analysis.View;
using Rotor.Properties;
using Rotor.ViewModel;
using SubSonic.DataProviders;
using SubSonic.Query;
using Utilities.DataVirtualization;
using Utilities.MVVM;
using System.Linq.Expressions;
using Expression = System.Linq.Expressions.Expression;
using System.Collections.ObjectModel;
using CalculationLib;
using DeviceModel = DeviceDriverLib.DeviceModel;

namespace Rotor.Process.Analysis.ViewModel
{
    /// <summary>
    /// The wizard state lives in step, SelectedUnit and SelectedGroup. Their setters resize or
    /// clear MethodicsPositions and drop cached lists, so the other properties are recomputed from
    /// them rather than stored.
    /// </summary>
    public class vmTaskRegistration : MultiViewWorkspace<viewTaskRegistration>
    {
        /// <summary>
        /// Текущий этап регистрации задания
        /// </summary>
        private Steps step;

        /// <summary>
        /// Режим редактирования комментариев к заданию
        /// </summary>
        private bool isInEditCommentMode;

        /// <summary>
        /// Можно ли изменять общие данные задания
        /// </summary>
        private bool canChangeGeneralData;

        /// <summary>
        /// Backing field, written only by the SelectedUnit setter and only after MethodicsPositions
        /// has been resized to the new unit's Capacity.
        /// </summary>
        private DeviceUnit selectedUnit;

        /// <summary>
        /// Backing field, written before RemoveAll runs so the board is emptied for the newly
        /// chosen group.
        /// </summary>
        private MethodicCompatibility selectedGroup;

        /// <summary>
        /// Cache behind MethodicReagents. It is set to null whenever the unit or the selected
        /// methodic changes, so the next get reloads it from the database.
        /// </summary>
        private ObservableCollection<Reagent> methodicReagents;

        /// <summary>
        /// Reentrancy flag for the two selection handlers set up in the constructor.
        /// </summary>
        private bool changing;

        /// <summary>
        /// Регистрируемое задание
        /// </summary>
        public DeviceTask Task { get; set; }

        /// <summary>
        /// Cache behind MethodicsList. Null means the next get rebuilds it from SelectedGroup.
        /// FillData fills it directly with the task's own methodics instead.
        /// </summary>
        private ObservableCollection<TaskMethodic> methodicsList;

        public bool IsPositionRegistrationStep
        {
            get { return step == Steps.PositionRegistration; }
        }

        /// <summary>
        /// Both step flags turn false while general data is locked, so neither direction is
        /// reported as available then.
        /// </summary>
        public bool IsNotLastStep
        {
            get { return step != Steps.PositionRegistration && CanChangeGeneralData; }
        }

        public bool IsNotFirstStep
        {
            get { return step != Steps.UnitSelection && CanChangeGeneralData; }
        }

        public bool CanRunTask
        {
            get
            {
                if (Task == null) return false;
                // !IsNotLastStep holds at the last step, and also whenever general data may not be
                // changed. Only a task still in status New can be run, and only with a unit and a
                // group chosen (the step tabs can be clicked past them), since Save needs both.
                return !IsNotLastStep && Task.Status == (int)DeviceTaskStatus.New && CanSelectPositions;
            }
        }

        /// <summary>
        /// Unlike CanRunTask, this ignores the task status and the unit and group selections; the
        /// entity's CanBeCalculated decides.
        /// </summary>
        public bool CanRecalculateTask
        {
            get
            {
                if (Task == null) return false;
                return !IsNotLastStep && Task.CanBeCalculated;
            }
        }

        /// <summary>
        /// Текущий этап регистрации задания
        /// </summary>
        public Steps Step
        {
            get { return step; }
            set
            {
                // Assigning the current step raises nothing.
                if (value != step)
                {
                    step = value;
                    // MethodicsList is announced on entering the last step, so the methodic picker
                    // reads the list, which may have been rebuilt lazily after a group change.
                    if (step == Steps.PositionRegistration)
                    {
                        OnPropertyChanged(o => o.MethodicsList);
                    }
                    // StepIndex and every step-dependent flag are raised together; CanRunTask
                    // depends on IsNotLastStep and so must be refreshed with it.
                    OnPropertyChanged(o => o.StepIndex);
                    OnPropertyChanged(o => o.IsNotLastStep);
                    OnPropertyChanged(o => o.CanRunTask);
                    OnPropertyChanged(o => o.IsNotFirstStep);
                    OnPropertyChanged(o => o.IsPositionRegistrationStep);
                }
            }
        }

        /// <summary>
        /// Casts to and from Steps, whose members are 0, 1 and 2 in declaration order. An
        /// out-of-range int is cast without a check.
        /// </summary>
        public int StepIndex
        {
            get { return (int)Step; }
            set { Step = (Steps)value; }
        }

        /// <summary>
        /// Режим редактирования комментариев к заданию
        /// </summary>
        public bool IsInEditCommentMode
        {
            get { return isInEditCommentMode; }
            set
            {
                if (isInEditCommentMode != value)
                {
                    isInEditCommentMode = value;
                    OnPropertyChanged(o => o.IsInEditCommentMode);
                }
            }
        }

        /// <summary>
        /// Можно ли изменять общие данные задания
        /// </summary>
        public bool CanChangeGeneralData
        {
            get { return canChangeGeneralData; }
            set
            {
                if (canChangeGeneralData != value)
                {
                    canChangeGeneralData = value;
                    OnPropertyChanged(o => o.CanChangeGeneralData);
                }
            }
        }

        /// <summary>
        /// The events start with an empty delegate, so they can be raised without a null check.
        /// EntitySaved is raised by Close.
        /// </summary>
        public event Action EntitySaved = delegate { };
        /// <summary>
        /// Raised by SaveAndClose when only colours changed on a calculable task.
        /// </summary>
        public event Action<IMultiViewWorkspace> TaskDataUpdated = delegate { };
        /// <summary>
        /// Raised by SaveAndClose with null after a general change, and by RecalculateTask with the
        /// recalculated results.
        /// </summary>
        public event Action<IMultiViewWorkspace, Dictionary<DeviceTaskMethodic, ResultContext>> TaskRecalculated = delegate { };

        /// <summary>
        /// Можно ли изменить выбор блока
        /// </summary>
        public bool CanMoveToGroupSelection
        {
            // NextStepCommand uses this as its test on the first step.
            get { return SelectedUnit != null && CanChangeGeneralData; }
        }

        /// <summary>
        /// Выбранный блок устройства
        /// </summary>
        public DeviceUnit SelectedUnit
        {
            get { return selectedUnit; }
            set
            {
                // Assigning the current unit does nothing.
                if (selectedUnit != value)
                {

                    // Clearing the unit or moving to a smaller one shrinks the board; an equal or
                    // larger unit only grows it. For example, going from capacity 20 to 12 takes
                    // this branch and removes the rows numbered 13 to 20.
                    if (value == null || (selectedUnit != null && selectedUnit.Capacity > value.Capacity))
                    {
                        bool hasPlacedPositions = false;

                        // With no unit every row goes, so the user is asked even if nothing was
                        // placed.
                        if (value == null)
                        {
                            hasPlacedPositions = true;
                        }
                        else
                        {
                            // Only occupied rows holding a number past the new capacity force the
                            // question; free rows past it are removed without asking.
                            var positions = MethodicsPositions.Where(o => o.Positions.Any(p => p.PositionNum > value.Capacity) && o.Task != null);
                            if (positions.Count() > 0)
                            {
                                hasPlacedPositions = true;
                            }
                        }

                        if (hasPlacedPositions)
                        {
                            // Answering No returns before any row, selection or field has changed.
                            if (MessageBox.Show(Resources.ConfirmChangeDeviceUnitMessage, ResourceLibrary.Resources.ResDictionaryText.WarningWord, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                            {
                                return;
                            }
                        }

                        // Dropping the unit empties the board entirely.
                        if (value == null)
                        {
                            MethodicsPositions.Clear();
                        }
                        else
                        {
                            // A merged row holds several numbers, so rows are found by number, not
                            // by index. ClearPositions first releases every position of a methodic
                            // placed past the new capacity, including ones still within it, and
                            // splits its merged rows; then the rows past the capacity go.
                            foreach (Position position in MethodicsPositions.Where(o => o.Task != null && o.Positions.Any(p => p.PositionNum > value.Capacity)).ToList())
                            {
                                if (position.Task != null)
                                {
                                    ClearPositions(position.Task);
                                }
                            }

                            // Rows are removed by the number of their first entry, which is what
                            // remains once the released rows have been split.
                            foreach (Position position in MethodicsPositions.Where(o => o.DeviceTaskMethodicPosition.PositionNum > value.Capacity).ToList())
                            {
                                MethodicsPositions.Remove(position);
                            }
                        }

                        // The hidden-sample set is rebuilt from what is still placed and the
                        // virtual sample list is reloaded, so released samples can be picked
                        // again.
                        FilterPlacedData();
                        MethodicSamples.Refresh();

                        // The reagent cache is dropped and announced together with the new unit.
                        methodicReagents = null;
                        selectedUnit = value;
                        OnPropertyChanged(o => o.SelectedUnit);
                        OnPropertyChanged(o => o.MethodicReagents);
                    }
                    else
                    {
                        // Growing appends one free row per new number. For example, going from
                        // capacity 12 to 20 adds 13 to 20, and going from no unit to 20 adds 1 to
                        // 20.
                        int from = selectedUnit != null ? selectedUnit.Capacity + 1 : 1;
                        for (int i = from; i <= value.Capacity; i++)
                        {
                            Position position = new Position() { DeviceTaskMethodicPosition = { PositionNum = i } };
                            MethodicsPositions.Add(position);
                        }

                        selectedUnit = value;

                        OnPropertyChanged(o => o.SelectedUnit);
                    }

                    // Raised in both branches, since both flags depend on the unit.
                    OnPropertyChanged(o => o.CanMoveToGroupSelection);
                    OnPropertyChanged(o => o.CanSelectPositions);
                }
            }
        }

        /// <summary>
        /// Можно ли переходить к расстановке по позициям.
        /// Для этого должы быть выбраны блок и группа совместимости.
        /// </summary>
        public bool CanSelectPositions
        {
            // Task must be set. A task in status Checked blocks placement, and through CanSave and
            // CanRunTask it also blocks saving and running.
            get { return SelectedGroup != null && SelectedUnit != null && Task.Status != (int)DeviceTaskStatus.Checked; }
        }

        /// <summary>
        /// Выбранная группа совместимости
        /// </summary>
        public MethodicCompatibility SelectedGroup
        {
            get { return selectedGroup; }
            set
            {
                if (selectedGroup != value)
                {
                    // The question is asked only when switching from one group to another with
                    // something placed. The first assignment, as in FillData, never asks.
                    if (selectedGroup != null)
                    {
                        if (MethodicsPositions.Any(o => o.Task != null))
                        {
                            if (MessageBox.Show(Resources.ConfirmChangeCompatibilityGroupMessage, ResourceLibrary.Resources.ResDictionaryText.WarningWord, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                            {
                                return;
                            }
                        }
                    }

                    selectedGroup = value;

                    // RemoveAll releases every placement, so no methodic of the old group stays on
                    // the board.
                    RemoveAll();

                    // The methodic list is rebuilt from the new group on the next MethodicsList
                    // get.
                    methodicsList = null;
                    OnPropertyChanged(o => o.SelectedGroup);
                    OnPropertyChanged(o => o.CanSelectPositions);
                }
            }
        }

        public DeviceModel Device { get; private set; }

        public List<MethodicCompatibility> CmptGroups { get; private set; }

        public ObservableCollection<TaskMethodic> MethodicsList
        {
            get
            {
                // The list is built only when the cache is empty and a group is chosen. Otherwise
                // the cached list is returned, or null while no group is chosen.
                if (methodicsList == null && SelectedGroup != null)
                {
                    methodicsList = new ObservableCollection<TaskMethodic>();

                    // Methodics with status NotSupported or New are not offered.
                    foreach (var methodic in Methodic.Find(o => o.IdCompatibility == SelectedGroup.Id && o.Status != (int)MethodicStatus.NotSupported && o.Status != (int)MethodicStatus.New))
                    {
                        TaskMethodic taskMethodic = new TaskMethodic(methodic);
                        // Each new entry starts with the methodic's last used serie; Save writes
                        // that field back when a different serie is saved.
                        taskMethodic.DeviceTaskMethodic.Serie = methodic.LastUsedSerie;
                        methodicsList.Add(taskMethodic);
                    }
                }

                return methodicsList;
            }
        }

        /// <summary>
        /// Список позиций методик
        /// </summary>
        public ObservableCollection<Position> MethodicsPositions { get; private set; }

        /// <summary>
        /// Список проб в БД
        /// </summary>
        public VirtualizingCollection<Sample> MethodicSamples { get; private set; }

        /// <summary>
        /// Only one of the two selection lists is filled at a time. Any change to one clears the
        /// other, through the handlers in the constructor.
        /// </summary>
        public ObservableCollection<Sample> SelectedSamples { get; private set; }

        /// <summary>
        /// PlaceReagents reads this as a copy, so placing reagents leaves the selection as it was.
        /// </summary>
        public ObservableCollection<Reagent> SelectedReagents { get; private set; }

        /// <summary>
        /// Bound to the board selection. SelectedPosition reads its first item, and ClearPositions
        /// fills it for a moment to reuse RemoveSelected.
        /// </summary>
        public ObservableCollection<Position> SelectedPositions { get; private set; }

        /// <summary>
        /// Set once in the constructor. It reads the two date properties on every call, and it
        /// accepts CreatedOn up to and including midnight after SamplesShowToDate.
        /// </summary>
        public Func<Sample, bool> SampleSearchExpression { get; private set; }

        #region Binging-свойства

        private long selectedSampleIndex;
        /// <summary>
        /// Выбранный индекс пробирки для привязки контрола ListView в режиме расстановок проб
        /// </summary>
        public long SelectedSampleIndex
        {
            get { return selectedSampleIndex; }
            set
            {
                // The setter raises PropertyChanged even when the value is unchanged.
                selectedSampleIndex = value;
                OnPropertyChanged(o => o.SelectedSampleIndex);
            }
        }

        private long selectedPositionIndex;
        /// <summary>
        ///  Выбранный индекс позиции в наборе реагентов
        ///  для привязки контрола ListView в режиме расстановки реагентов
        /// </summary>
        public long SelectedPositionIndex
        {
            get { return selectedPositionIndex; }
            set
            {
                selectedPositionIndex = value;
                OnPropertyChanged(o => o.SelectedPositionIndex);
            }
        }

        /// <summary>
        /// Список реагентов для выбранной ранее методики для привязки контрола ListView
        /// в режиме расстановки реагентов
        /// </summary>
        public ObservableCollection<Reagent> MethodicReagents
        {
            get
            {
                // The cache is loaded from the database for the selected methodic's IdMethodic. It
                // stays null while no methodic is selected.
                if (methodicReagents == null && SelectedTaskMethodic != null)
                {
                    IList<Reagent> reagents = Reagent.Find(o => o.IdMethodic == SelectedTaskMethodic.DeviceTaskMethodic.IdMethodic);
                    methodicReagents = new ObservableCollection<Reagent>(reagents);
                }
                return methodicReagents;
            }
        }

        private TaskMethodic selectedTaskMethodic;
        /// <summary>
        /// Выбранная в комбобоксе методика
        /// </summary>
        public TaskMethodic SelectedTaskMethodic
        {
            get { return selectedTaskMethodic; }
            set
            {
                if (selectedTaskMethodic != value)
                {
                    selectedTaskMethodic = value;

                    ((MethodicSamplesProvider)MethodicSamples.ItemsProvider).MethodicId = -1;
                    ((MethodicSamplesProvider)MethodicSamples.ItemsProvider).TaskMethodicId = null;
                    // The provider is first reset to no methodic and no task methodic, then
                    // pointed at the new one. The task methodic id is passed only for a stored
                    // entity, since a new one has no Id yet.
                    if (value != null)
                    {
                        ((MethodicSamplesProvider)MethodicSamples.ItemsProvider).MethodicId = selectedTaskMethodic.DeviceTaskMethodic.IdMethodic;
                        if (!SelectedTaskMethodic.DeviceTaskMethodic.IsNew())
                        {
                            ((MethodicSamplesProvider)MethodicSamples.ItemsProvider).TaskMethodicId = SelectedTaskMethodic.DeviceTaskMethodic.Id;
                        }
                    }

                    // The reagent cache is dropped so MethodicReagents reloads for the new
                    // methodic.
                    methodicReagents = null;

                    OnPropertyChanged(o => o.SelectedTaskMethodic);

                    // The serie list and the current serie both come from the selected methodic.
                    OnPropertyChanged(o => o.SelectedTaskMethodicReagentSeries);
                    OnPropertyChanged(o => o.SelectedReagentSerie);

                    OnPropertyChanged(o => o.MethodicReagents);

                    // Samples already placed for this methodic are hidden from the sample list
                    // before it reloads.
                    FilterPlacedData();
                    MethodicSamples.Refresh();
                }
            }
        }

        public ReagentSerie SelectedReagentSerie
        {
            get
            {
                if (SelectedTaskMethodic == null) return null;

                return SelectedTaskMethodic.DeviceTaskMethodic.Serie;
            }
            set
            {
                // Without a selected methodic the value is ignored.
                if (SelectedTaskMethodic != null)
                {
                    if (SelectedTaskMethodic.DeviceTaskMethodic.Serie != value)
                    {
                        SelectedTaskMethodic.DeviceTaskMethodic.Serie = value;
                        // The reagent state is recomputed, since a missing serie is one of the
                        // states.
                        UpdateMethodicReagentsStatus(SelectedTaskMethodic);
                    }
                }
            }
        }

        public List<ReagentSerie> SelectedTaskMethodicReagentSeries
        {
            get
            {
                // Null while nothing is selected, so the serie picker gets no items.
                if (SelectedTaskMethodic == null) return null;

                return SelectedTaskMethodic.DeviceTaskMethodic.Methodic.ReagentSeries.ToList();
            }
        }

        /// <summary>
        /// Созданный во время расстановок образец
        /// </summary>
        public Sample CreatedSample
        {
            set
            {
                // The property is write-only; the view assigns a sample that was created during
                // placement.
                if (value != null)
                {
                    // Only an unsaved sample is stored. An existing one only produces a notice.
                    if (value.IsNew())
                    {
                        // Set so Close later asks other views to refresh their samples.
                        need2refreshSamples = true;

                        // The biomaterial is taken from the first biomaterial of the selected
                        // methodic, so SelectedTaskMethodic must be set and its methodic must list
                        // a biomaterial.
                        value.IdBiomaterial = SelectedTaskMethodic.DeviceTaskMethodic.Methodic.MethodicBiomaterials.First().IdBiomaterial;
                        value.Save();
                        // Kept so Cancel can delete the sample and its orders again.
                        createdSamples.Add(value);

                        // An order linking the sample to the methodic is added unless one already
                        // exists.
                        if (!SampleOrder.Exists(o => o.IdSample == value.Id && o.IdMethodic == SelectedTaskMethodic.DeviceTaskMethodic.IdMethodic))
                        {
                            SampleOrder newOrder = new SampleOrder()
                            {
                                IdSample = value.Id,
                                IdMethodic = SelectedTaskMethodic.DeviceTaskMethodic.IdMethodic
                            };
                            newOrder.Save();
                        }

                        // If the sample is on no row yet, it becomes the only selected sample,
                        // which also clears the reagent selection, and it is placed at once.
                        if (MethodicsPositions.FirstOrDefault(o => o.DeviceTaskMethodicPosition.IdSample == value.Id) == null)
                        {
                            SelectedSamples.Clear();
                            SelectedSamples.Add(value);
                            PlaceSamples();
                            MethodicSamples.Refresh();
                        }
                    }
                    else
                    {
                        MessageBox.Show(Resources.SampleAlreadyExistsWarning, Resources.WelcomeText, MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Выбранная в данный момент позиция
        /// </summary>
        public Position SelectedPosition
        {
            // GetAvailablePositions starts its search at this row.
            get { return SelectedPositions.Count > 0 ? SelectedPositions[0] : null; }
        }

        protected DateTime samplesShowFromDate;
        /// <summary>
        /// Дата начала периода для отображаемых проб
        /// </summary>
        public DateTime SamplesShowFromDate
        {
            get
            {
                // The stored dates are only compared with each other. An inverted stored range
                // opens the start to MinValue; otherwise the start is recomputed from today, so
                // with OldSamplesIgnoreLastDays at 30 it is 30 days before today.
                if (samplesShowFromDate > samplesShowToDate) return DateTime.MinValue;

                return DateTime.Today.AddDays(-Settings.Default.OldSamplesIgnoreLastDays);
            }
            protected set
            {
                samplesShowFromDate = value;
            }
        }

        protected DateTime samplesShowToDate;
        /// <summary>
        /// Дата окончания периода для отображаемых проб
        /// </summary>
        public DateTime SamplesShowToDate
        {
            get
            {
                // This mirrors the start: an inverted stored range opens the end to MaxValue,
                // otherwise the end is today.
                if (samplesShowFromDate > samplesShowToDate) return DateTime.MaxValue;

                return DateTime.Today;
            }
            protected set
            {
                samplesShowToDate = value;
            }
        }

        #endregion

        #region Команды

        /// <summary>
        /// Each command getter builds a new ObjectRelayCommand; the second lambda, where present,
        /// is its can-execute test.
        /// </summary>
        public ObjectRelayCommand NextStepCommand
        {
            // On the first step a unit is needed. On the second step CanSelectPositions needs a
            // unit, a group and a status other than Checked.
            get { return new ObjectRelayCommand((o) => NextStep(), (o) => Step == Steps.UnitSelection ? CanMoveToGroupSelection : CanSelectPositions); }
        }

        public ObjectRelayCommand PrevStepCommand
        {
            get { return new ObjectRelayCommand((o) => PrevStep()); }
        }

        public ObjectRelayCommand SaveCommand
        {
            // CanSave blocks saving on the first step, and otherwise wherever positions cannot be
            // selected.
            get { return new ObjectRelayCommand((o) => SaveAndClose(), (o) => CanSave()); }
        }

        public ObjectRelayCommand CancelCommand
        {
            get { return new ObjectRelayCommand((o) => Cancel()); }
        }

        public ObjectRelayCommand EditCommentCommand
        {
            get { return new ObjectRelayCommand((o) => EditComment()); }
        }

        public ObjectRelayCommand PlaceSelectedCommand
        {
            get
            {
                // Enabled while samples or reagents are selected; PlaceSelected chooses samples
                // when there are any.
                return new ObjectRelayCommand((o) => PlaceSelected(),
                    (o) => SelectedSamples.Count > 0 || SelectedReagents.Count > 0);
            }
        }

        public ObjectRelayCommand RemoveSelectedCommand
        {
            get { return new ObjectRelayCommand((o) => RemoveSelected(), (o) => SelectedPositions.Count > 0); }
        }

        public ObjectRelayCommand RemoveAllCommand
        {
            get { return new ObjectRelayCommand((o) => RemoveAll()); }
        }

        public ObjectRelayCommand ReservePositionsCommand
        {
            // A reservation needs a methodic to reserve for and at least one selected row.
            get { return new ObjectRelayCommand((o) => ReservePositions(), (o) => SelectedTaskMethodic != null && SelectedPositions.Count > 0); }
        }

        public ObjectRelayCommand PlaceRequiredReagentsCommand
        {
            get
            {
                // Offered only when the selected methodic has reagents marked Required.
                return new ObjectRelayCommand((o) => PlaceRequiredReagents(),
                    (o) => MethodicReagents != null && MethodicReagents.Any(x => x.RequireConstraint == (int)E_ReagentConstraint.Required));
            }
        }

        public RelayCommand<SampleId> UpdateSamplesFilterCommand
        {
            // Filtering by sample id is enabled only with a methodic selected.
            get { return new RelayCommand<SampleId>(UpdateSamplesFilter, o => SelectedTaskMethodic != null); }
        }

        public void RunTask()
        {
            bool result = false;

            // Read before Save, so Close is told whether the task was new when the run started.
            var isNew = Task.IsNew();
            Save();
            // A task with no methodics is saved but neither run nor closed.
            if (Task.DeviceTaskMethodics.Count() == 0)
            {
                return;
            }

            string warning;
            // CanRunTask fills warning in both cases. A refusal shows it as a stop message, while
            // a warning on success needs a Yes before the run goes on.
            if (DeviceTaskManager.CanRunTask(Task, out warning))
            {
                if (!string.IsNullOrEmpty(warning))
                {
                    if (MessageBox.Show(warning + " " + Resources.AreYouSureForCountinueQuestion, ResourceLibrary.Resources.ResDictionaryText.WarningWord, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                    {
                        result = true;
                    }
                }
                else
                {
                    result = true;
                }
            }
            else
            {
                MessageBox.Show(warning, ResourceLibrary.Resources.ResDictionaryText.WarningWord, MessageBoxButton.OK, MessageBoxImage.Stop);
            }

            // Running closes the workspace. A refusal or a No leaves it open with the task already
            // saved.
            if (result)
            {
                DeviceTaskManager.RunTask(Task);
                Close(isNew);
            }
        }

        public void DoDrop(object dropPlace, List<object> items)
        {
            // Dropping onto nothing or onto one of the dragged rows does nothing.
            if (dropPlace == null) return;

            if (items.Contains(dropPlace)) return;

            // Only occupied rows move; free rows in the drag are left out, and the rest are moved
            // in number order.
            List<Position> draggedPositions = items.Cast<Position>().Where(o => o.Task != null).OrderBy(o => o.DeviceTaskMethodicPosition.PositionNum).ToList();
            if (draggedPositions.Count == 0) return;

            // Each row is moved to dropIndex. Moving up, the index advances so the next row lands
            // after the previous one; moving down, the earlier moved row shifts back one place.
            // For example, rows at indices 5 and 6 dropped at 2 end at 2 and 3, and rows at 1 and
            // 2 dropped at 6 end at 5 and 6.
            int dropIndex = MethodicsPositions.IndexOf((Position)dropPlace);

            foreach (Position position in draggedPositions)
            {
                int oldIndex = MethodicsPositions.IndexOf(position);
                MethodicsPositions.Move(oldIndex, dropIndex);
                if (dropIndex < oldIndex)
                {
                    dropIndex++;
                }
            }

            // The numbers are reassigned because the board's row order is its number order.
            FixPositionsNumbers();
        }

        /// <summary>
        /// Renumbers every entry 1, 2, 3 and so on in board order, taking each merged row's entries
        /// in ascending order. For example, a two-number row moved ahead of a single row gets 1 and
        /// 2, and the single row gets 3.
        /// </summary>
        private void FixPositionsNumbers()
        {
            List<DeviceTaskMethodicPosition> list = new List<DeviceTaskMethodicPosition>();
            foreach (Position item in MethodicsPositions)
            {
                list.AddRange(item.Positions.OrderBy(o => o.PositionNum));
            }

            for (int i = 0; i < list.Count; i++)
            {
                list[i].PositionNum = i + 1;
            }
        }

        /// <summary>
        /// Stores the sample of a row, which the row's text properties edit in place. A row without
        /// a sample id is skipped.
        /// </summary>
        public void SaveSampleData(Position position)
        {
            if (position.DeviceTaskMethodicPosition.IdSample != null)
            {
                position.DeviceTaskMethodicPosition.Sample.Save();
            }
        }

        public void RecalculateTask()
        {
            // Without methodics nothing is saved or recalculated.
            if (Task.DeviceTaskMethodics.Count() == 0)
            {
                return;
            }

            try
            {
                // The task is saved, recalculated through DeviceTaskManager, and the results are
                // handed to TaskRecalculated. Any exception shows an error message and leaves the
                // workspace open.
                ProgressBarDialog.Show();
                Save();
                var results = DeviceTaskManager.RecalculateTaskAfterSave(Task);

                TaskRecalculated(this, results);

                // This closes through CloseCommand directly, so EntitySaved and the refresh
                // notices sent by Close are not raised here.
                CloseCommand.Execute(null);
                ProgressBarDialog.Hide();
            }
            catch (Exception)
            {
                ProgressBarDialog.Hide();
                MessageBox.Show(Resources.ErrorWhileCalculatingDeviceTaskResultsMessage, Resources.WelcomeText, MessageBoxButton.OK, MessageBoxImage.Stop);
            }
            finally
            {
                ProgressBarDialog.Hide();
            }
        }

        private void UpdateSamplesFilter(SampleId sampleId)
        {
            // Builds a predicate such as o => o.Prefix == p && o.Number == n && o.Suffix == s from
            // only the non-empty parts of sampleId, joined with AndAlso. For example, a sampleId
            // with only Id 42 gives o => o.Number == "42".
            ParameterExpression parameter = Expression.Parameter(typeof(Sample), "o");
            Expression expression = null;

            if (!string.IsNullOrEmpty(sampleId.Prefix))
            {
                expression = Expression.Property(parameter, "Prefix");
                expression = Expression.Equal(expression, Expression.Constant(sampleId.Prefix));
            }

            Expression secondExpression;
            if (!string.IsNullOrEmpty(sampleId.Id))
            {
                secondExpression = Expression.Property(parameter, "Number");
                secondExpression = Expression.Equal(secondExpression, Expression.Constant(sampleId.Id));
                if (expression != null)
                {
                    expression = Expression.AndAlso(expression, secondExpression);
                }
                else
                {
                    expression = secondExpression;
                }
            }

            if (!string.IsNullOrEmpty(sampleId.Suffix))
            {
                secondExpression = Expression.Property(parameter, "Suffix");
                secondExpression = Expression.Equal(secondExpression, Expression.Constant(sampleId.Suffix));
                if (expression != null)
                {
                    expression = Expression.AndAlso(expression, secondExpression);
                }
                else
                {
                    expression = secondExpression;
                }
            }

            // When every part is empty, the id filter is removed.
            if (expression != null)
            {
                ((MethodicSamplesProvider)MethodicSamples.ItemsProvider).SearchExpression = (Expression<Func<Sample, bool>>)Expression.Lambda(expression, parameter);
            }
            else
            {
                ((MethodicSamplesProvider)MethodicSamples.ItemsProvider).SearchExpression = null;
            }

            MethodicSamples.Refresh();
        }
        
        #endregion

        /// <summary>
        /// Set once a sample has been created here; Close then asks other views to refresh their
        /// samples.
        /// </summary>
        private bool need2refreshSamples = false;
        /// <summary>
        /// Samples created in this session; Cancel deletes them together with their sample orders.
        /// </summary>
        readonly List<Sample> createdSamples = new List<Sample>();

        public vmTaskRegistration(DeviceTask task, DeviceModel device)
        {
            Device = device;
            // All compatibility groups are loaded once for the group picker.
            CmptGroups = MethodicCompatibility.All().ToList();

            MethodicsPositions = new ObservableCollection<Position>();

            SelectedSamples = new ObservableCollection<Sample>();
            SelectedReagents = new ObservableCollection<Reagent>();
            SelectedPositions = new ObservableCollection<Position>();
            // -1 is the same MethodicId that the SelectedTaskMethodic setter uses when no methodic
            // is selected.
            MethodicSamples = new VirtualizingCollection<Sample>(new MethodicSamplesProvider() { MethodicId = -1 });

            // Any change to the sample selection clears the reagent selection, and the reverse
            // handler does the opposite. The changing flag stops the cleared list's own handler
            // from clearing back, and finally resets the flag even if a handler throws.
            SelectedSamples.CollectionChanged += (c, d) =>
            {
                if (changing) return;

                try
                {
                    changing = true;
                    SelectedReagents.Clear();
                }
                finally
                {
                    changing = false;
                }
            };

            SelectedReagents.CollectionChanged += (c, d) =>
            {
                if (changing) return;

                try
                {
                    changing = true;
                    SelectedSamples.Clear();
                }
                finally
                {
                    changing = false;
                }
            };

            // ColorList is static and shared by every instance, so each registration starts with
            // all colours free.
            ColorList.Reset();

            // A new task starts at unit selection. An existing one is loaded by FillData and
            // opened at the last step.
            if (task == null)
            {
                Task = new DeviceTask();
                DisplayName = Resources.NewDeviceTaskText;
            }
            else
            {
                Task = task;
                FillData();

                Step = Steps.PositionRegistration;

                DisplayName = Resources.EditingDeviceTaskText;
            }

            SamplesShowFromDate = DateTime.Today.AddDays(-Settings.Default.OldSamplesIgnoreLastDays);
            SamplesShowToDate = DateTime.Today;
            SampleSearchExpression = o => o.CreatedOn >= SamplesShowFromDate && o.CreatedOn <= SamplesShowToDate.AddDays(1);

            // General data is editable by default; it changes only through the property.
            CanChangeGeneralData = true;
        }

        /// <summary>
        /// Raises PropertyChanged for the property the lambda reads, e.g. o =&gt; o.StepIndex.
        /// </summary>
        private void OnPropertyChanged(Expression<Func<vmTaskRegistration, object>> e)
        {
            OnPropertyChanged<vmTaskRegistration>(e);
        }

        #region Внутренняя логика

        private void FillData()
        {
            // Setting the unit builds free rows 1 to Capacity. Setting the group clears them again
            // and drops the methodic list, which is then rebuilt below from the task.
            SelectedUnit = Device.Units[Task.RotorIndex];
            SelectedGroup = Task.Compatibility;


            // The list starts with the task's own methodics. Each keeps its stored colour as a
            // reserved ColorList brush and takes the next foreground.
            methodicsList = new ObservableCollection<TaskMethodic>();

            ColorConverter converter = new ColorConverter();

            List<long> taskMethodicIds = new List<long>();
            foreach (var methodic in Task.DeviceTaskMethodics)
            {
                TaskMethodic taskMethodic = new TaskMethodic(methodic)
                {
                    Background = ColorList.ReserveBackground(new SolidColorBrush((Color)converter.ConvertFrom(methodic.Color))),
                    Foreground = ColorList.GetNextForeground()
                };

                // A methodic stored without a serie gets its methodic's last used one.
                if (methodic.IdSerie == null)
                {
                    methodic.Serie = methodic.Methodic.LastUsedSerie;
                }

                methodicsList.Add(taskMethodic);
                taskMethodicIds.Add(methodic.Id);
            }

            if (taskMethodicIds.Count > 0)
            {
                // Positions, and then their samples and reagents, are read in three queries keyed
                // by id lists rather than with one query per row.
                IDataProvider provider = new ROTOR_DB_dboDB().Provider;
                List<DeviceTaskMethodicPosition> positions = new Select(provider,
                    DeviceTaskMethodicPositionsTable.IdColumnQualifiedName,
                    DeviceTaskMethodicPositionsTable.IdTaskMethodicColumnQualifiedName,
                    DeviceTaskMethodicPositionsTable.PositionNumColumnQualifiedName,
                    DeviceTaskMethodicPositionsTable.ColorColumnQualifiedName,
                    DeviceTaskMethodicPositionsTable.IdSampleColumnQualifiedName,
                    DeviceTaskMethodicPositionsTable.IdReagentColumnQualifiedName)
                    .From<DeviceTaskMethodicPosition>()
                    .Where(DeviceTaskMethodicPositionsTable.IdTaskMethodicColumn).In(taskMethodicIds)
                    .ExecuteTypedList<DeviceTaskMethodicPosition>();

                // Sample and reagent queries run only when some position refers to one.
                var sampleIds = positions.Where(o => o.IdSample != null).Select(o => o.IdSample).Distinct().ToList();
                List<Sample> samples = new List<Sample>();
                if (sampleIds.Count > 0)
                {
                    samples = new Select(provider)
                        .From<Sample>()
                        .Where(SamplesTable.IdColumn).In(sampleIds)
                        .ExecuteTypedList<Sample>();
                }

                var reagentsIds = positions.Where(o => o.IdReagent != null).Select(o => o.IdReagent).Distinct().ToList();
                List<Reagent> reagents = new List<Reagent>();
                if (reagentsIds.Count > 0)
                {
                    reagents = new Select(provider)
                        .From<Reagent>()
                        .Where(ReagentsTable.IdColumn).In(reagentsIds)
                        .ExecuteTypedList<Reagent>();
                }

                // The stored positions of each methodic are regrouped into merged rows of
                // ReactionMixes.Count numbers, in the order they were read. The first entry of
                // each chunk gives the chunk's colour, sample or reagent. For example, with 3
                // mixes and stored numbers 4 to 9, the rows 4 to 6 and 7 to 9 are rebuilt.
                foreach (TaskMethodic taskMethodic in MethodicsList)
                {
                    if (taskMethodic.DeviceTaskMethodic.ReactionMixes.Count != 0)
                    {
                        var currentMethodicPositions = new List<Position>();
                        DeviceTaskMethodicPosition firstInChunk = null;
                        foreach (var position in positions.Where(o => o.IdTaskMethodic == taskMethodic.DeviceTaskMethodic.Id))
                        {
                            if (firstInChunk == null) firstInChunk = position;
                            // The free row with the same number is reused, and its placeholder
                            // entry is replaced by the stored entry.
                            var vmPos = MethodicsPositions.FirstOrDefault(o => o.DeviceTaskMethodicPosition.PositionNum == position.PositionNum);
                            if (vmPos != null)
                            {
                                if (!string.IsNullOrEmpty(firstInChunk.Color))
                                {
                                    // A stored chunk colour becomes the row's own colour, which
                                    // wins over the methodic's colour in Position.Background.
                                    vmPos.Background = new SolidColorBrush((Color)converter.ConvertFrom(firstInChunk.Color));
                                }

                                vmPos.Positions.Clear();
                                vmPos.Positions.Add(position);

                                currentMethodicPositions.Add(vmPos);
                            }

                            // A chunk is captured once it has one row per reaction mix.
                            // CapturePositions then merges the later rows into the first.
                            if (currentMethodicPositions.Count == taskMethodic.DeviceTaskMethodic.ReactionMixes.Count)
                            {
                                if (firstInChunk.IdSample != null)
                                {
                                    CapturePositions(currentMethodicPositions, taskMethodic, samples.FirstOrDefault(o => o.Id == firstInChunk.IdSample.Value), null);
                                }
                                else if (firstInChunk.IdReagent != null)
                                {
                                    CapturePositions(currentMethodicPositions, taskMethodic, null, reagents.FirstOrDefault(o => o.Id == firstInChunk.IdReagent.Value));
                                }
                                else
                                {
                                    CapturePositions(currentMethodicPositions, taskMethodic, null, null);
                                }
                                currentMethodicPositions.Clear();
                                firstInChunk = null;
                            }

                        }

                    }

                    // The reagent state is recomputed for each of the task's methodics, placed or
                    // not.
                    UpdateMethodicReagentsStatus(taskMethodic);
                }
            }

            // Usable methodics of the group that the task does not hold yet are appended with
            // their last used serie, so the picker offers them too.
            if (SelectedGroup != null)
            {
                var methodics = SelectedGroup.Methodics.Where(o => o.Status != (int)MethodicStatus.NotSupported && o.Status != (int)MethodicStatus.New).ToList();
                var except = methodics.Except(methodicsList.Select(o => o.DeviceTaskMethodic.Methodic));
                foreach (var methodic in except)
                {
                    var lastSerie = methodic.LastUsedSerie;
                    TaskMethodic taskMethodic = new TaskMethodic(methodic)
                    {
                        DeviceTaskMethodic = { Serie = lastSerie }
                    };

                    methodicsList.Add(taskMethodic);
                }
            }

            // SelectedUnit is announced once more now that the board has been rebuilt.
            OnPropertyChanged(o => o.SelectedUnit);
        }

        /// <summary>
        /// Undoes the samples created in this session, their orders before the samples, and then
        /// closes without saving the task.
        /// </summary>
        private void Cancel()
        {
            if (createdSamples.Count > 0)
            {
                new Delete<SampleOrder>(new ROTOR_DB_dboDB().Provider)
                .Where(SampleOrdersTable.IdSampleColumn).In(createdSamples.Select(o => o.Id))
                .Execute();

                new Delete<Sample>(new ROTOR_DB_dboDB().Provider)
                .Where(SamplesTable.IdColumn).In(createdSamples.Select(o => o.Id))
                .Execute();
            }

            CloseCommand.Execute(null);
        }

        private void SaveAndClose()
        {
            // Read before Save, so Close can announce a newly created task.
            bool isCreated = Task.IsNew();

            try
            {
                ProgressBarDialog.Show();

                ChangedDataType changedData = ChangedDataType.None;
                // The comparison runs before Save writes the board. Only a calculable task is
                // compared; any other task gets None.
                if (Task.CanBeCalculated)
                {
                    changedData = IsAnyDataChanged();
                }

                Save();

                // A general change recalculates the task and raises TaskRecalculated without
                // results. A colour-only change updates the task data. None does neither.
                switch (changedData)
                {
                    case ChangedDataType.General:
                        DeviceTaskManager.RecalculateTaskOnSave(Task);
                        TaskRecalculated(this, null);
                        break;
                    case ChangedDataType.Color:
                        DeviceTaskManager.UpdateTaskData(Task);
                        TaskDataUpdated(this);
                        break;
                }
                Close(isCreated);
            }
            finally
            {
                // There is no catch here, so an exception still hides the progress dialog and then
                // reaches the caller with the workspace left open.
                ProgressBarDialog.Hide();
            }
        }

        /// <summary>
        /// The shared end of RunTask and SaveAndClose; the caller must read isCreated before its
        /// Save.
        /// </summary>
        private void Close(bool isCreated)
        {
            EntitySaved();

            if (need2refreshSamples)
            {
                App.EventsManager.RefreshSamples(this);
            }

            CloseCommand.Execute(null);
            App.EventsManager.RefreshTaskList(this);
            if (isCreated) App.EventsManager.TaskCreated(this, Task);
        }

        /// <summary>
        /// Compares the board with the task's stored methodics and positions. A placed methodic
        /// missing from the task, a row entry with no stored number, a changed sample or reagent,
        /// or a stored entry left unmatched means General. Otherwise any differing row colour means
        /// Color, and else the result is None. For example, a sample placed on a number the
        /// methodic never stored returns General.
        /// </summary>
        private ChangedDataType IsAnyDataChanged()
        {
            var previousMethodics = new Dictionary<DeviceTaskMethodic, List<DeviceTaskMethodicPosition>>();
            foreach (var taskMethodic in Task.DeviceTaskMethodics)
            {
                // Each stored list is copied, so matched entries can be removed without touching
                // the entity.
                previousMethodics.Add(taskMethodic, taskMethodic.DeviceTaskMethodicPositions.ToList());
            }

            bool colorChanged = false;

            foreach (var position in MethodicsPositions)
            {
                if (position.Task != null)
                {
                    if (!previousMethodics.ContainsKey(position.Task.DeviceTaskMethodic))
                    {
                        return ChangedDataType.General;
                    }

                    var otherPositions = previousMethodics[position.Task.DeviceTaskMethodic];

                    foreach (var taskMethodicPosition in position.Positions)
                    {
                        var otherPosition = otherPositions.FirstOrDefault(o => o.PositionNum == taskMethodicPosition.PositionNum);
                        if (otherPosition == null || otherPosition.IdSample != taskMethodicPosition.IdSample || otherPosition.IdReagent != taskMethodicPosition.IdReagent)
                        {
                            return ChangedDataType.General;
                        }
                        else
                        {
                            // Colours are compared as brush strings, which is the form Save
                            // stores.
                            if (otherPosition.Color != position.Background.ToString())
                            {
                                colorChanged = true;
                            }
                        }

                        // Matched entries are removed, so any entry still left afterwards was
                        // dropped from the board.
                        otherPositions.Remove(otherPosition);
                    }
                }
            }

            // An unmatched stored entry means something was removed.
            foreach (var item in previousMethodics)
            {
                if (item.Value.Count > 0)
                {
                    return ChangedDataType.General;
                }
            }

            if (colorChanged)
            {
                return ChangedDataType.Color;
            }

            return ChangedDataType.None;
        }

        /// <summary>
        /// The result of IsAnyDataChanged. General outranks Color, since it is returned as soon as
        /// it is found.
        /// </summary>
        private enum ChangedDataType
        {
            None,
            General,
            Color
        }

        private void Save()
        {
            // For a stored task, methodics and positions no longer on the board are deleted first.
            if (!Task.IsNew())
            {
                DeleteRemovedData();
            }

            // The unit index is found by name. With no match it stays -1, and SelectedUnit must be
            // set.
            int rotIndex = -1;
            for (int i = 0; i < Device.Units.Length; i++)
            {
                if (Device.Units[i].Name == SelectedUnit.Name)
                {
                    rotIndex = i;
                    break;
                }
            }

            // The device id is taken from the first device record.
            Task.IdDevice = DataAccess.Entities.Device.All().First().Id;
            Task.RotorIndex = rotIndex;
            Task.IdCompatibility = SelectedGroup.Id;
            Task.Save();
            // Walks every occupied row. A methodic spanning several rows is written when met while
            // new or dirty.
            IEnumerable<Position> withTask = MethodicsPositions.Where(o => o.Task != null);
            foreach (var position in withTask)
            {
                if (position.Task.DeviceTaskMethodic.IsNew() || position.Task.DeviceTaskMethodic.IsDirty())
                {
                    // The methodic stores its TaskMethodic colour, while each entry below stores
                    // its row's colour, which may be the row's own colour read by FillData.
                    position.Task.DeviceTaskMethodic.IdTask = Task.Id;
                    position.Task.DeviceTaskMethodic.Color = position.Task.Background.ToString();

                    var methodic = position.Task.DeviceTaskMethodic.Methodic;

                    // The methodic's last used serie follows the serie chosen here, so the next
                    // registration offers it first.
                    if (methodic.IdLastUsedSerie != position.Task.DeviceTaskMethodic.IdSerie)
                    {
                        methodic.LastUsedSerie = position.Task.DeviceTaskMethodic.Serie;
                        methodic.Save();
                    }

                    position.Task.DeviceTaskMethodic.Save();
                }
                foreach (var taskMethodicPosition in position.Positions)
                {
                    // Task methodic id and colour are set on every entry, but only new or changed
                    // entries are written.
                    taskMethodicPosition.IdTaskMethodic = position.Task.DeviceTaskMethodic.Id;
                    taskMethodicPosition.Color = position.Background.ToString();
                    if (taskMethodicPosition.IsNew() || taskMethodicPosition.IsDirty())
                    {
                        taskMethodicPosition.Save();
                    }
                }

                // The sample order for this sample and methodic is linked to the saved task
                // methodic.
                if (position.DeviceTaskMethodicPosition.IdSample != null)
                {
                    var order = SampleOrder.SingleOrDefault(o => o.IdSample == position.DeviceTaskMethodicPosition.IdSample && o.IdMethodic == position.Task.DeviceTaskMethodic.IdMethodic);
                    if (order != null)
                    {
                        order.IdTaskMethodic = position.Task.DeviceTaskMethodic.Id;
                        if (order.IsNew() || order.IsDirty())
                        {
                            order.Save();
                        }
                    }
                }
            }
        }

        private void DeleteRemovedData()
        {
            // The distinct task methodics still on the board. The query is lazy and runs again for
            // each loop that uses it.
            var methodics = MethodicsPositions.Where(o => o.Task != null).Select(o => o.Task.DeviceTaskMethodic).Distinct();
            var oldMethodics = Task.DeviceTaskMethodics.ToList();
            var deletedMethodics = oldMethodics.Except(methodics);
            foreach (DeviceTaskMethodic methodic in deletedMethodics)
            {
                // Stored methodics no longer on the board are removed through DeviceTaskManager.
                DeviceTaskManager.DeleteDeviceTaskMethodic(methodic);
            }

            foreach (DeviceTaskMethodic methodic in methodics)
            {
                // For each remaining methodic, stored entries missing from its rows are deleted.
                List<DeviceTaskMethodicPosition> oldPositions = methodic.DeviceTaskMethodicPositions.ToList();
                List<DeviceTaskMethodicPosition> newPositions = new List<DeviceTaskMethodicPosition>();
                foreach (Position position in MethodicsPositions.Where(o => o.Task != null && o.Task.DeviceTaskMethodic == methodic))
                {
                    newPositions.AddRange(position.Positions);
                }

                IEnumerable<DeviceTaskMethodicPosition> deletedPositions = oldPositions.Except(newPositions);
                foreach (var item in deletedPositions)
                {
                    // A matching sample order is kept but unlinked from the task methodic before
                    // its entry is deleted.
                    if (item.IdSample != null)
                    {
                        var order = SampleOrder.SingleOrDefault(o => o.IdSample == item.IdSample && o.IdMethodic == methodic.IdMethodic);
                        if (order != null)
                        {
                            order.IdTaskMethodic = null;
                            order.Save();
                        }
                    }
                    item.Delete();
                }
            }
        }

        private bool CanSave()
        {
            if (Step == Steps.UnitSelection)
            {
                return false;
            }

            return CanSelectPositions;
        }

        private void PrevStep()
        {
            // The step changes through the Step setter, so the step flags are announced.
            Step--;
        }

        private void NextStep()
        {
            Step++;
        }

        /// <summary>
        /// Releases every row of a methodic by selecting them all and reusing RemoveSelected; the
        /// selection is emptied again afterwards.
        /// </summary>
        private void ClearPositions(TaskMethodic taskMethodic)
        {
            SelectedPositions.Clear();
            var positions = MethodicsPositions.Where(o => o.Task == taskMethodic);
            foreach (var position in positions)
            {
                SelectedPositions.Add(position);
            }
            RemoveSelected();
            SelectedPositions.Clear();
        }

        /// <summary>
        /// The edit box result replaces the comment, which is stored with the task on the next
        /// Save.
        /// </summary>
        private void EditComment()
        {
            Task.Comment = EditBoxBase<EditBoxView>.ShowWithTitle(Resources.EditCommentsText, EditBoxMode.Text, Task.Comment);
        }

        #endregion

        #region Action Methods

        private void PlaceSamples()
        {
            if (SelectedTaskMethodic == null) return;

            // Each sample needs a run of consecutive numbers as long as the methodic's reaction
            // mix count. A methodic with no mixes places nothing.
            int requiredPositions = SelectedTaskMethodic.DeviceTaskMethodic.Methodic.ReactionMixes.Count();
            if (requiredPositions == 0)
            {
                return;
            }

            var availablePositions = GetAvailablePositions();

            // At most one run per selected sample is looked for. For example, 2 mixes, 3 samples
            // and free rows 1 to 7 give the runs 1-2, 3-4 and 5-6.
            var ranges = GetAvailableRanges(availablePositions, requiredPositions, SelectedTaskMethodic, SelectedSamples.Count);
            if (ranges.Count > 0)
            {
                // Colours are assigned only if the methodic had no rows before this placement.
                SelectColorsIfNeeded(SelectedTaskMethodic);
                Sample firstSample = SelectedSamples[0];
                // Each run takes the first remaining sample and removes it from the selection. The
                // break leaves the loop before the enumerator sees the changed collection, and
                // with fewer runs than samples the rest stay selected.
                foreach (var range in ranges)
                {
                    foreach (Sample sample in SelectedSamples)
                    {
                        CapturePositions(range, SelectedTaskMethodic, sample, null);
                        ((MethodicSamplesProvider)MethodicSamples.ItemsProvider).MinusItems.Add(sample.Id);
                        SelectedSamples.Remove(sample);
                        break;
                    }
                }

                MethodicSamples.Refresh();

                UpdateMethodicReagentsStatus(SelectedTaskMethodic);

                // The row of the first placed sample becomes the selected index. Setting -1 first
                // makes the property pass through another value even when the index is the same as
                // before.
                Position firstPosition = MethodicsPositions.FirstOrDefault(o => o.DeviceTaskMethodicPosition.IdSample == firstSample.Id);
                if (firstPosition != null)
                {
                    SelectedPositionIndex = -1;
                    SelectedPositionIndex = MethodicsPositions.IndexOf(firstPosition);
                }
            }
        }

        private void PlaceReagents()
        {
            if (SelectedTaskMethodic == null) return;

            int requiredPositions = SelectedTaskMethodic.DeviceTaskMethodic.Methodic.ReactionMixes.Count();
            if (requiredPositions == 0)
            {
                return;
            }

            // Works on a copy, so taking reagents leaves SelectedReagents unchanged.
            List<Reagent> reagents = SelectedReagents.ToList();
            if (reagents.Count == 0)
            {
                return;
            }

            var availablePositions = GetAvailablePositions();

            // At most one run per selected reagent; each run takes the next reagent from the copy,
            // as in PlaceSamples.
            var ranges = GetAvailableRanges(availablePositions, requiredPositions, SelectedTaskMethodic, reagents.Count);
            if (ranges.Count > 0)
            {
                SelectColorsIfNeeded(SelectedTaskMethodic);
                Reagent firstReagent = reagents[0];
                foreach (var range in ranges)
                {
                    foreach (Reagent reagent in reagents)
                    {
                        CapturePositions(range, SelectedTaskMethodic, null, reagent);
                        reagents.Remove(reagent);
                        break;
                    }
                }

                UpdateMethodicReagentsStatus(SelectedTaskMethodic);

                Position firstPosition = MethodicsPositions.FirstOrDefault(o => o.DeviceTaskMethodicPosition.IdReagent == firstReagent.Id);
                if (firstPosition != null)
                {
                    SelectedPositionIndex = -1;
                    SelectedPositionIndex = MethodicsPositions.IndexOf(firstPosition);
                }
            }
        }

        private void PlaceRequiredReagents()
        {
            if (SelectedTaskMethodic == null) return;

            // Required reagents of the methodic not yet on its rows become the reagent selection,
            // which also clears any sample selection, and are placed as usual.
            var notPlaced = GetNotPlacedReagents(SelectedTaskMethodic, MethodicReagents, null, E_ReagentConstraint.Required);
            SelectedReagents.Clear();
            foreach (Reagent reagent in notPlaced)
            {
                SelectedReagents.Add(reagent);
            }

            PlaceReagents();
        }

        /// <summary>
        /// A row is available if it is free, or if it is an empty row of the selected methodic, as
        /// a reserved row is. The list starts at the selected row when that row is available,
        /// otherwise at the next available row after it, and then wraps round. For example, with
        /// ten free rows and row 7 selected, the order is 7 to 10, then 1 to 6. Without a later
        /// available row, or with no selection, the list starts at the top.
        /// </summary>
        private List<Position> GetAvailablePositions()
        {
            List<Position> availablePositions = new List<Position>();
            if (SelectedTaskMethodic == null) return availablePositions;

            int fromIndex = 0;
            if (SelectedPosition != null)
            {
                if (SelectedPosition.Task == null || (SelectedPosition.Task == SelectedTaskMethodic && SelectedPosition.IsEmpty))
                {
                    fromIndex = MethodicsPositions.IndexOf(SelectedPosition);
                }
                else
                {
                    int nextStartPosition = MethodicsPositions.IndexOf(SelectedPosition) + 1;
                    for (int i = nextStartPosition; i < MethodicsPositions.Count; i++)
                    {
                        Position position = MethodicsPositions[i];
                        if (position.Task == null || (position.Task == SelectedTaskMethodic && position.IsEmpty))
                        {
                            fromIndex = i;
                            break;
                        }
                    }
                }
            }

            for (int i = fromIndex; i < MethodicsPositions.Count; i++)
            {
                Position position = MethodicsPositions[i];
                if (position.Task == null || (position.Task == SelectedTaskMethodic && position.IsEmpty))
                {
                    availablePositions.Add(position);
                }
            }

            for (int i = 0; i < fromIndex; i++)
            {
                Position position = MethodicsPositions[i];
                if (position.Task == null || (position.Task == SelectedTaskMethodic && position.IsEmpty))
                {
                    availablePositions.Add(position);
                }
            }

            return availablePositions;
        }

        /// <summary>
        /// Samples are placed when any are selected; otherwise the reagent selection is used.
        /// </summary>
        private void PlaceSelected()
        {
            if (SelectedSamples.Count > 0)
            {
                PlaceSamples();
            }
            else
            {
                PlaceReagents();
            }
        }


        /// <summary>
        /// Удаляет выбранные позиции с головном списке
        /// </summary>
        private void RemoveSelected()
        {
            if (SelectedPositions.Count == 0)
            {
                return;
            }

            List<TaskMethodic> updateMethodics = new List<TaskMethodic>();
            List<Position> positions = SelectedPositions.ToList();

            foreach (Position position in positions)
            {
                // Only samples of the selected methodic are hidden in the sample list, so only
                // those are shown again.
                if (SelectedTaskMethodic == position.Task)
                {
                    if (position.DeviceTaskMethodicPosition.IdSample != null)
                    {
                        ((MethodicSamplesProvider)MethodicSamples.ItemsProvider).MinusItems.Remove(position.DeviceTaskMethodicPosition.IdSample);
                    }
                }

                if (position.Task != null && !updateMethodics.Contains(position.Task))
                {
                    updateMethodics.Add(position.Task);
                }

                // Each row is cleared and split back into single free rows.
                SplitPosition(position);
            }

            MethodicSamples.Refresh();

            // States are recomputed once per affected methodic, after all the rows have been
            // freed.
            foreach (TaskMethodic methodic in updateMethodics)
            {
                UpdateMethodicReagentsStatus(methodic);
            }
        }

        /// <summary>
        /// Frees the whole board. Every sample and reagent is unset, each methodic's state and
        /// colours return to their defaults, merged rows are split, and all colours and hidden
        /// samples are released.
        /// </summary>
        private void RemoveAll()
        {
            List<Position> positions = MethodicsPositions.ToList();
            foreach (Position position in positions)
            {
                position.DeviceTaskMethodicPosition.Sample = null;
                position.DeviceTaskMethodicPosition.Reagent = null;
                if (position.Task != null)
                {
                    position.Task.ReagentsState = ReagentsState.MethodicNotPlaced;
                    position.Task.SetDefaultColors();
                    // The task is dropped here, so SplitPosition frees no colours itself;
                    // ColorList.Reset below releases them all at once.
                    position.Task = null;
                }
                position.NotifyPropertyChanged("Name");
                SplitPosition(position);
            }
            ColorList.Reset();
            ((MethodicSamplesProvider)MethodicSamples.ItemsProvider).MinusItems.Clear();
            MethodicSamples.Refresh();
        }

        /// <summary>
        /// Обновляет информацию о статусах реагентов методики в списке методик
        /// </summary>
        private void UpdateMethodicReagentsStatus(TaskMethodic taskMethodic)
        {
            if (taskMethodic == null) return;

            // Checks run in a fixed priority and stop at the first problem. The order is: no
            // positions, no serie, required diluent, required enzyme, optional diluent, optional
            // enzyme, then samples. A methodic whose methodic has no reagents goes from the serie
            // straight to the samples.
            if (!MethodicsPositions.Any(o => o.Task == taskMethodic))
            {
                taskMethodic.ReagentsState = ReagentsState.MethodicNotPlaced;
                return;
            }

            if (!taskMethodic.DeviceTaskMethodic.IdSerie.HasValue)
            {
                taskMethodic.ReagentsState = ReagentsState.SerieNotSelected;
                return;
            }

            var reagents = taskMethodic.DeviceTaskMethodic.Methodic.Reagents.ToList();

            if (reagents.Count > 0)
            {
                // Diluent reagents map to the control states and Enzyme reagents to the calibrator
                // states.
                var notPlaced = GetNotPlacedReagents(taskMethodic, reagents, E_ReagentType.Diluent, E_ReagentConstraint.Required);
                if (notPlaced.Count() > 0)
                {
                    taskMethodic.ReagentsState = ReagentsState.RequiredControlsNotPlaced;
                    return;
                }

                notPlaced = GetNotPlacedReagents(taskMethodic, reagents, E_ReagentType.Enzyme, E_ReagentConstraint.Required);
                if (notPlaced.Count() > 0)
                {
                    taskMethodic.ReagentsState = ReagentsState.RequiredCalibratorsNotPlaced;
                    return;
                }

                notPlaced = GetNotPlacedReagents(taskMethodic, reagents, E_ReagentType.Diluent, E_ReagentConstraint.Using);
                if (notPlaced.Count() > 0)
                {
                    taskMethodic.ReagentsState = ReagentsState.ConditionnalyRequiredControlsNotPlaced;
                    return;
                }

                // Optional enzymes are checked only when the chosen serie has no calibration task
                // methodic.
                if (taskMethodic.DeviceTaskMethodic.IdSerie.HasValue && !taskMethodic.DeviceTaskMethodic.Serie.IdCalibrationTaskMethodic.HasValue)
                {
                    notPlaced = GetNotPlacedReagents(taskMethodic, reagents, E_ReagentType.Enzyme, E_ReagentConstraint.Using);
                    if (notPlaced.Count() > 0)
                    {
                        taskMethodic.ReagentsState = ReagentsState.ConditionnalyRequiredCalibratorsNotPlaced;
                        return;
                    }
                }
            }

            // AllNeededPlaced needs at least one sample position; with only reagent or reserved
            // positions the state is OnlyReagentsPlaced.
            var positions = MethodicsPositions.Where(o => o.Task == taskMethodic && o.DeviceTaskMethodicPosition.IdSample != null);
            if (positions.Count() == 0)
            {
                taskMethodic.ReagentsState = ReagentsState.OnlyReagentsPlaced;
            }
            else
            {
                taskMethodic.ReagentsState = ReagentsState.AllNeededPlaced;
            }
        }

        /// <summary>
        /// Selects the reagents of the list with the given constraint, and with the given type if
        /// one is passed, and removes from them those held by any row of the methodic. For example,
        /// required A and B with A placed give B. A null type matches every type.
        /// </summary>
        private IEnumerable<Reagent> GetNotPlacedReagents(TaskMethodic taskMethodic, IEnumerable<Reagent> reagents, E_ReagentType? type, E_ReagentConstraint constraint)
        {
            IEnumerable<Reagent> matchingReagents;
            IEnumerable<Reagent> placedReagents;

            if (type != null)
            {
                matchingReagents = reagents.Where(o => o.RequireConstraint == (int)constraint && o.Type == (int)type.Value);
                placedReagents = MethodicsPositions
                    .Where(o => o.Task == taskMethodic && o.DeviceTaskMethodicPosition.Reagent != null && o.DeviceTaskMethodicPosition.Reagent.Type == (int)type.Value && o.DeviceTaskMethodicPosition.Reagent.RequireConstraint == (int)constraint)
                    .Select(o => o.DeviceTaskMethodicPosition.Reagent);
            }
            else
            {
                matchingReagents = reagents.Where(o => o.RequireConstraint == (int)constraint);
                placedReagents = MethodicsPositions
                    .Where(o => o.Task == taskMethodic && o.DeviceTaskMethodicPosition.Reagent != null && o.DeviceTaskMethodicPosition.Reagent.RequireConstraint == (int)constraint)
                    .Select(o => o.DeviceTaskMethodicPosition.Reagent);
            }

            // The result is lazy and reads MethodicsPositions each time it is enumerated.
            return matchingReagents.Except(placedReagents);
        }

        /// <summary>
        /// Must run before the first rows are captured. A methodic without rows takes the next free
        /// colours, while one that already has rows keeps its own.
        /// </summary>
        private void SelectColorsIfNeeded(TaskMethodic methodic)
        {
            if (MethodicsPositions.Where(o => o.Task == methodic).Count() == 0)
            {
                methodic.Background = ColorList.GetNextBackground();
                methodic.Foreground = ColorList.GetNextForeground();
            }
        }

        /// <summary>
        /// Run after a row is released. The methodic's colours go back to ColorList only when its
        /// last row is gone.
        /// </summary>
        private void FreeColorsIfNeeded(TaskMethodic methodic)
        {
            if (MethodicsPositions.Where(o => o.Task == methodic).Count() == 0)
            {
                ColorList.FreeBackground(methodic.Background);
                ColorList.FreeForeground(methodic.Foreground);
                methodic.SetDefaultColors();
            }
        }

        /// <summary>
        /// Rebuilds the hidden-sample set. Samples on any row of a methodic with the selected
        /// methodic's IdMethodic are hidden; with no methodic selected nothing is hidden.
        /// </summary>
        private void FilterPlacedData()
        {
            ((MethodicSamplesProvider)MethodicSamples.ItemsProvider).MinusItems.Clear();

            if (SelectedTaskMethodic != null)
            {
                var sampleIds = MethodicsPositions.Where(o => o.Task != null && o.Task.DeviceTaskMethodic.IdMethodic == SelectedTaskMethodic.DeviceTaskMethodic.IdMethodic && o.DeviceTaskMethodicPosition.IdSample != null)
                    .Select(o => o.DeviceTaskMethodicPosition.IdSample);

                ((MethodicSamplesProvider)MethodicSamples.ItemsProvider).MinusItems.AddRange(sampleIds);
            }
        }

        /// <summary>
        /// Turns the selected rows into empty reserved runs of the selected methodic, one per full
        /// run of consecutive selected numbers. The rows are cleared first even if another methodic
        /// held them, and that methodic's state is recomputed.
        /// </summary>
        private void ReservePositions()
        {
            if (SelectedTaskMethodic == null) return;

            int requiredPositions = SelectedTaskMethodic.DeviceTaskMethodic.Methodic.ReactionMixes.Count();
            if (requiredPositions == 0)
            {
                return;
            }

            var selectedPositions = SelectedPositions.ToList().OrderBy(o => o.DeviceTaskMethodicPosition.PositionNum).ToList();
            // int.MaxValue leaves the number of runs unlimited. For example, 3 mixes and selected
            // numbers 2 to 8 give the runs 2-4 and 5-7, while 8 is left as it was.
            var ranges = GetAvailableRanges(selectedPositions, requiredPositions, SelectedTaskMethodic, int.MaxValue);

            List<TaskMethodic> updateMethodics = new List<TaskMethodic>();
            foreach (var range in ranges)
            {
                foreach (var position in range)
                {
                    if (position.Task != null && position.Task != SelectedTaskMethodic && !updateMethodics.Contains(position.Task))
                    {
                        updateMethodics.Add(position.Task);
                    }

                    // Clearing the rows here may free a former owner's colours before the rows are
                    // captured again.
                    CleanPosition(position);
                }
            }

            foreach (var updateMethodic in updateMethodics)
            {
                UpdateMethodicReagentsStatus(updateMethodic);
            }

            // Only when a run was found does the methodic take colours and capture rows.
            if (ranges.Count != 0)
            {
                SelectColorsIfNeeded(SelectedTaskMethodic);
                foreach (var range in ranges)
                {
                    CapturePositions(range, SelectedTaskMethodic, null, null);
                }
                UpdateMethodicReagentsStatus(SelectedTaskMethodic);
            }
        }

        /// <summary>
        /// Finds up to maxRangesCount runs of pointsCount consecutive numbers among the entries of
        /// sourcePositions, in their given order, and returns each run as its list of single-number
        /// rows. For example, entries 1, 2, 4, 5 and 6 with 2 points give the runs 1-2 and 4-5, and
        /// 6 is left.
        /// </summary>
        private List<List<Position>> GetAvailableRanges(IList<Position> sourcePositions, int pointsCount, TaskMethodic taskMethodic, int maxRangesCount)
        {
            List<List<Position>> ranges = new List<List<Position>>();

            List<DeviceTaskMethodicPosition> positions = new List<DeviceTaskMethodicPosition>();
            foreach (var position in sourcePositions)
            {
                positions.AddRange(position.Positions.OrderBy(o => o.PositionNum).ToList());
            }

            List<TaskMethodic> updateMethodics = new List<TaskMethodic>();

            // Entries are scanned once. A run grows while each next entry is one higher; on a
            // break the scan restarts at the entry that broke it, since i is not advanced past it.
            for (int i = 0; i < positions.Count;)
            {
                var startPosition = positions[i];
                var start = startPosition.PositionNum;
                bool success = true;
                for (int j = 0; j < pointsCount; j++)
                {
                    var expectedNum = start + j;
                    // Each number must be the next entry, so a run never takes a number that an
                    // earlier run holds, also when the list wraps around past the last number.
                    if (i >= positions.Count || positions[i].PositionNum != expectedNum)
                    {
                        success = false;
                        break;
                    }

                    i++;
                }


                if (success)
                {
                    // Rows whose first number lies in the run are collected. A merged row among
                    // them is split, and its former owner, if it is another methodic, is noted for
                    // a state update.
                    var currentRangePositions = new List<Position>(sourcePositions.Where(o => o.DeviceTaskMethodicPosition.PositionNum >= startPosition.PositionNum && o.DeviceTaskMethodicPosition.PositionNum < startPosition.PositionNum + pointsCount));
                    foreach (var position in currentRangePositions)
                    {
                        if (position.Positions.Count > 1)
                        {
                            if (position.Task != null && position.Task != taskMethodic && !updateMethodics.Contains(position.Task))
                            {
                                updateMethodics.Add(position.Task);
                            }

                            // The split-off rows are also inserted into sourcePositions right
                            // after the original, so the second collection below and later runs
                            // can see them.
                            var restPositions = SplitPosition(position);
                            int index = sourcePositions.IndexOf(position);
                            for (int j = 0; j < restPositions.Count; j++)
                            {
                                Position restPosition = restPositions[j];
                                sourcePositions.Insert(index + j + 1, restPosition);
                            }
                        }
                    }

                    // Collected again after the splits, so the run holds one single-number row for
                    // each of its numbers.
                    currentRangePositions = new List<Position>(sourcePositions.Where(o => o.DeviceTaskMethodicPosition.PositionNum >= startPosition.PositionNum && o.DeviceTaskMethodicPosition.PositionNum < startPosition.PositionNum + pointsCount));
                    ranges.Add(currentRangePositions);
                    // Reaching maxRangesCount ends the search early.
                    if (ranges.Count == maxRangesCount)
                    {
                        break;
                    }
                }
            }

            // Methodics that lost merged rows to a split get their state recomputed.
            foreach (var updateMethodic in updateMethodics)
            {
                UpdateMethodicReagentsStatus(updateMethodic);
            }

            return ranges;
        }

        /// <summary>
        /// Clears a row and breaks it into single-number rows. The first entry stays in the
        /// original row, and each further entry gets a new row inserted after it in
        /// MethodicsPositions in order. The new rows are returned. For example, a row holding 4, 5
        /// and 6 becomes rows 4, 5 and 6.
        /// </summary>
        private List<Position> SplitPosition(Position startPosition)
        {
            List<Position> others = new List<Position>();
            // Cleaning first drops the owner and frees its colours if this was its last row.
            CleanPosition(startPosition);

            int startIndex = MethodicsPositions.IndexOf(startPosition);

            int counterOfAddedPositions = 0;
            while (startPosition.Positions.Count > 1)
            {
                var otherPosition = startPosition.Positions[1];
                Position newPosition = new Position(new ObservableCollection<DeviceTaskMethodicPosition>() { otherPosition });
                // The moved entry still carries the sample or reagent that CapturePositions set on
                // it, so the new row is cleaned as well.
                CleanPosition(newPosition);
                MethodicsPositions.Insert(startIndex + counterOfAddedPositions + 1, newPosition);
                startPosition.Positions.RemoveAt(1);
                others.Add(newPosition);
                counterOfAddedPositions += 1;
            }

            return others;
        }

        /// <summary>
        /// Unsets the sample and reagent on the first entry only, drops the owner, and frees its
        /// colours if no other row holds it.
        /// </summary>
        private void CleanPosition(Position position)
        {
            position.DeviceTaskMethodicPosition.Sample = null;
            position.DeviceTaskMethodicPosition.Reagent = null;
            var task = position.Task;
            position.Task = null;

            if (task != null)
            {
                FreeColorsIfNeeded(task);
            }

            position.NotifyPropertyChanged("Name");
        }

        /// <summary>
        /// Merges the given rows into the first. Every row gets the methodic, sample and reagent;
        /// the entries of the later rows move into the first row; those rows leave
        /// MethodicsPositions; and the entries are sorted by number. For example, rows 4, 5 and 6
        /// become one row holding 4, 5 and 6. An empty list does nothing.
        /// </summary>
        private void CapturePositions(IList<Position> positions, TaskMethodic taskMethodic, Sample sample, Reagent reagent)
        {
            if (positions.Count == 0) return;

            Position firstPosition = positions[0];
            firstPosition.Task = taskMethodic;
            firstPosition.DeviceTaskMethodicPosition.Sample = sample;
            firstPosition.DeviceTaskMethodicPosition.Reagent = reagent;

            if (positions.Count > 1)
            {
                for (int i = 1; i < positions.Count; i++)
                {
                    var otherPosition = positions[i];
                    // Null rows in the list are skipped.
                    if (otherPosition == null) continue;
                    otherPosition.Task = taskMethodic;
                    otherPosition.DeviceTaskMethodicPosition.Sample = sample;
                    otherPosition.DeviceTaskMethodicPosition.Reagent = reagent;
                    firstPosition.Positions.Add(otherPosition.DeviceTaskMethodicPosition);
                    MethodicsPositions.Remove(otherPosition);
                }

                firstPosition.SortPositions();
            }
            firstPosition.NotifyPropertyChanged("Name");
        }

        /// <summary>
        /// Opens a serie registration view for the selected methodic inside this workspace. It
        /// needs SelectedTaskMethodic, which CanRegisterNewSerie checks.
        /// </summary>
        public void RegisterNewSerie()
        {
            ReagentSerie serie = new ReagentSerie()
            {
                Methodic = SelectedTaskMethodic.DeviceTaskMethodic.Methodic
            };

            vmRegisterSerie wsp = new vmRegisterSerie();
            wsp.Initialize(serie);
            // When the serie is saved, vmRegisterSerie_RecordSaved selects it for the methodic.
            wsp.RecordSaved += new EventHandler<RecordSavedEventArgs<ReagentSerie>>(vmRegisterSerie_RecordSaved);
            ChangeContent(wsp);
        }

        void vmRegisterSerie_RecordSaved(object sender, RecordSavedEventArgs<ReagentSerie> e)
        {
            // The serie list is read from the database on each get, so it holds the saved serie.
            OnPropertyChanged(o => o.SelectedTaskMethodicReagentSeries);
            // Going through the setter also recomputes the reagent state.
            SelectedReagentSerie = e.SavedRecord;
            OnPropertyChanged(o => o.SelectedReagentSerie);
        }

        public bool CanRegisterNewSerie()
        {
            return SelectedTaskMethodic != null && SelectedTaskMethodic.DeviceTaskMethodic != null && SelectedTaskMethodic.DeviceTaskMethodic.Methodic != null;
        }

        #endregion

        /// <summary>
        /// The order matters: StepIndex, PrevStep and NextStep rely on the numeric values 0, 1 and
        /// 2.
        /// </summary>
        public enum Steps
        {
            UnitSelection,
            CompatibilityGroupSelection,
            PositionRegistration
        }

        #region Nested Classes

        /// <summary>
        /// Wraps a DeviceTaskMethodic for the methodic picker, together with its display colours
        /// and reagent state.
        /// </summary>
        public class TaskMethodic : INotifyPropertyChanged
        {
            private Brush background;
            private Brush foreground;
            private ReagentsState reagentsState;

            public DeviceTaskMethodic DeviceTaskMethodic { get; set; }

            /// <summary>
            /// Минимально позволительное количество проб
            /// для регистрации в данной методике
            /// </summary>
            public int MinimumPositionsCount { get; set; }

            /// <summary>
            /// Starts with an empty delegate, so raising needs no null check.
            /// </summary>
            private PropertyChangedEventHandler propertyChanged = delegate { };

            /// <summary>
            /// For a methodic not yet in the task. A new DeviceTaskMethodic is made, and its own
            /// property changes are passed on to listeners of this object.
            /// </summary>
            public TaskMethodic(Methodic methodic)
            {
                DeviceTaskMethodic = new DeviceTaskMethodic() { Methodic = methodic };
                DeviceTaskMethodic.PropertyChanged += OnPropertyChanged;
                SetDefaultColors();
                CalculateMinimumPositionsCount();
            }

            /// <summary>
            /// For a stored methodic; its property changes are not forwarded.
            /// </summary>
            public TaskMethodic(DeviceTaskMethodic methodic)
            {
                DeviceTaskMethodic = methodic;
                SetDefaultColors();
                CalculateMinimumPositionsCount();
            }

            public Brush Background
            {
                get { return background; }
                set
                {
                    if (background != value)
                    {
                        background = value;
                        propertyChanged(this, new PropertyChangedEventArgs("Background"));
                    }
                }
            }

            public Brush Foreground
            {
                get { return foreground; }
                set
                {
                    if (foreground != value)
                    {
                        foreground = value;
                        propertyChanged(this, new PropertyChangedEventArgs("Foreground"));
                    }
                }
            }

            public void SetDefaultColors()
            {
                Background = Brushes.White;
                Foreground = Brushes.Black;
            }

            public ReagentsState ReagentsState
            {
                get { return reagentsState; }
                set
                {
                    if (reagentsState != value)
                    {
                        reagentsState = value;
                        // The state is also stored on the entity as an int.
                        DeviceTaskMethodic.ReagentsState = (int)value;
                        propertyChanged(this, new PropertyChangedEventArgs("ReagentsState"));
                    }
                }
            }

            public event PropertyChangedEventHandler PropertyChanged
            {
                add { propertyChanged += value; }
                remove { propertyChanged -= value; }
            }

            private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                propertyChanged(sender, e);
            }

            /// <summary>
            /// Example: 3 reaction mixes and 2 required reagents give 3 + 2 × 3 = 9, room for one
            /// run of mixes plus one run per required reagent.
            /// </summary>
            private void CalculateMinimumPositionsCount()
            {
                if (DeviceTaskMethodic != null)
                {
                    int requiredMixesCount = DeviceTaskMethodic.Methodic.ReactionMixes.Count();
                    int requiredReagentsCount = DeviceTaskMethodic.Methodic.Reagents.Where(o => o.RequireConstraint == (int)E_ReagentConstraint.Required).Count();
                    MinimumPositionsCount = requiredMixesCount + requiredReagentsCount * requiredMixesCount;
                }
            }
        }

        #region Color List

        /// <summary>
        /// Класс-заведующий цветами методик
        /// </summary>
        private static class ColorList
        {
            /// <summary>
            /// Four backgrounds and one foreground can be handed out. The class is static, so this
            /// state is shared by every instance of the view model.
            /// </summary>
            static readonly List<Brush> Backgrounds = new List<Brush>();
            static readonly List<Brush> Foregrounds = new List<Brush>();

            /// <summary>
            /// The brushes currently handed out; Reset empties both lists.
            /// </summary>
            static readonly List<Brush> UsedBackgrounds = new List<Brush>();
            static readonly List<Brush> UsedForegrounds = new List<Brush>();

            static ColorList()
            {
                Backgrounds.Add(Brushes.LightBlue);
                Backgrounds.Add(Brushes.LightSalmon);
                Backgrounds.Add(Brushes.LightSteelBlue);
                Backgrounds.Add(Brushes.Orange);

                Foregrounds.Add(Brushes.Black);
            }

            public static void Reset()
            {
                UsedBackgrounds.Clear();
                UsedForegrounds.Clear();
            }

            public static Brush ReserveBackground(Brush background)
            {
                // A brush of a listed colour, such as one read back from a saved task, stands for
                // that listed brush: it is marked used and returned. Other brushes come back as given.
                background = Backgrounds.FirstOrDefault(o => o.ToString() == background.ToString()) ?? background;
                if (!UsedBackgrounds.Contains(background))
                {
                    UsedBackgrounds.Add(background);
                }

                return background;
            }

            /// <summary>
            /// Hands out the first unused background in list order and marks it used. When all four
            /// are in use, the last one, Orange, is returned again without being marked.
            /// </summary>
            public static Brush GetNextBackground()
            {
                if (Backgrounds.Count == 0)
                {
                    return Brushes.White;
                }
                else
                {
                    // Fallback used when every background is taken.
                    Brush result = Backgrounds[Backgrounds.Count - 1];
                    foreach (Brush background in Backgrounds)
                    {
                        if (!UsedBackgrounds.Contains(background))
                        {
                            UsedBackgrounds.Add(background);
                            result = background;
                            break;
                        }
                    }

                    return result;
                }
            }

            public static void FreeBackground(Brush background)
            {
                UsedBackgrounds.Remove(background);
            }

            /// <summary>
            /// With a single foreground, the first call takes Black and marks it used, and later
            /// calls return Black again.
            /// </summary>
            public static Brush GetNextForeground()
            {
                if (Foregrounds.Count == 0)
                {
                    return Brushes.Black;
                }
                else
                {
                    Brush result = Foregrounds[Foregrounds.Count - 1];
                    foreach (Brush foreground in Foregrounds)
                    {
                        if (!UsedForegrounds.Contains(foreground))
                        {
                            UsedForegrounds.Add(foreground);
                            result = foreground;
                            break;
                        }
                    }

                    return result;
                }
            }

            public static void FreeForeground(Brush foreground)
            {
                UsedForegrounds.Remove(foreground);
            }
        }

        #endregion

        /// <summary>
        /// One board row: either a single free number or a run of numbers merged for a methodic.
        /// The first entry carries the sample or reagent that is shown, and CapturePositions sets
        /// the same values on the other entries.
        /// </summary>
        public class Position : INotifyPropertyChanged
        {
            private TaskMethodic task;
            private Brush background;

            /// <summary>
            /// Every value the row shows is read from Positions[0], so Positions must never be
            /// empty.
            /// </summary>
            public DeviceTaskMethodicPosition DeviceTaskMethodicPosition
            {
                get { return Positions[0]; }
            }

            public ObservableCollection<DeviceTaskMethodicPosition> Positions { get; set; }

            private static readonly E_ReagentTypeTypeConverter Converter = new E_ReagentTypeTypeConverter();

            #region Назначение полей представления

            /// <summary>
            /// The text properties read and write the sample of the first entry. Without a sample
            /// id they show empty text and ignore writes.
            /// </summary>
            public string Prefix
            {
                get
                {
                    if (DeviceTaskMethodicPosition.IdSample != null)
                    {
                        return DeviceTaskMethodicPosition.Sample.Prefix;
                    }

                    return string.Empty;
                }
                set
                {
                    if (DeviceTaskMethodicPosition.IdSample != null)
                    {
                        DeviceTaskMethodicPosition.Sample.Prefix = value;
                    }
                }
            }

            /// <summary>
            /// For a reagent row, the reagent's name is shown in this column.
            /// </summary>
            public string Number
            {
                get
                {
                    if (DeviceTaskMethodicPosition.IdSample != null)
                    {
                        return DeviceTaskMethodicPosition.Sample.Number;
                    }
                    else if (DeviceTaskMethodicPosition.IdReagent != null)
                    {
                        return DeviceTaskMethodicPosition.Reagent.Name;
                    }

                    return string.Empty;
                }
                set
                {
                    if (DeviceTaskMethodicPosition.IdSample != null)
                    {
                        DeviceTaskMethodicPosition.Sample.Number = value;
                    }
                }
            }

            /// <summary>
            /// For a sample, the repeat reason of the sample's order for this methodic is appended,
            /// and the order is queried on each get. For a reagent, its type is shown in brackets.
            /// </summary>
            public string Suffix
            {
                get
                {
                    if (DeviceTaskMethodicPosition.IdSample != null && Task != null)
                    {
                        var order = SampleOrder.SingleOrDefault(o => o.IdMethodic == Task.DeviceTaskMethodic.IdMethodic && o.IdSample == DeviceTaskMethodicPosition.IdSample);
                        var repeatReasonString = string.Empty;

                        if (order != null)
                        {
                            if (order.Status == (int)DataAccess.Enums.OrderStatus.Repeat && order.Reason != null)
                            {
                                repeatReasonString = " (" + DataAccess.Enums.OrderRepeatReasonEnumConverter.Convert((DataAccess.Enums.OrderRepeatReason)order.Reason.Value) + ")";
                            }
                        }

                        return DeviceTaskMethodicPosition.Sample.Suffix + repeatReasonString;
                    }
                    else if (DeviceTaskMethodicPosition.IdReagent != null)
                    {
                        return "(" + Converter.ConvertTo(null, null, DeviceTaskMethodicPosition.Reagent.Type, typeof(string)) + ")";
                    }

                    return string.Empty;
                }
            }

            /// <summary>
            /// The suffix without the repeat reason, for editing.
            /// </summary>
            public string ClearSuffix
            {
                get
                {
                    if (DeviceTaskMethodicPosition.IdSample != null)
                    {
                        return DeviceTaskMethodicPosition.Sample.Suffix;
                    }

                    return string.Empty;
                }
                set
                {
                    if (DeviceTaskMethodicPosition.IdSample != null)
                    {
                        DeviceTaskMethodicPosition.Sample.Suffix = value;
                    }
                }
            }

            public TaskMethodic Task
            {
                get { return task; }
                // Clearing the task also drops the row's own colour. Task, Foreground and
                // Background are announced on every change.
                set
                {
                    if (task != value)
                    {
                        task = value;
                        if (value == null)
                        {
                            Background = null;
                        }
                        propertyChanged(this, new PropertyChangedEventArgs("Task"));
                        propertyChanged(this, new PropertyChangedEventArgs("Foreground"));
                        propertyChanged(this, new PropertyChangedEventArgs("Background"));
                    }
                }
            }

            public Brush Foreground
            {
                get { return Task == null ? null : Task.Foreground; }
            }

            /// <summary>
            /// A row's own colour, set by FillData from stored data, wins over the methodic's
            /// colour.
            /// </summary>
            public Brush Background
            {
                get
                {
                    if (background == null)
                    {
                        return Task == null ? null : Task.Background;
                    }

                    return background;
                }
                set
                {
                    background = value;
                    propertyChanged(this, new PropertyChangedEventArgs("Background"));
                }
            }

            /// <summary>
            /// Empty means no sample and no reagent; a reserved row is empty but still has a task.
            /// </summary>
            public bool IsEmpty
            {
                get { return DeviceTaskMethodicPosition.IdSample == null && DeviceTaskMethodicPosition.IdReagent == null; }
            }

            #endregion

            private PropertyChangedEventHandler propertyChanged = delegate { };

            /// <summary>
            /// A free row holds one new entry, whose number the SelectedUnit setter assigns.
            /// </summary>
            public Position()
            {
                Positions = new ObservableCollection<DeviceTaskMethodicPosition>() { new DeviceTaskMethodicPosition() };
            }

            /// <summary>
            /// Wraps an existing entry list; SplitPosition passes a collection with one entry.
            /// </summary>
            public Position(ObservableCollection<DeviceTaskMethodicPosition> positions)
            {
                Positions = positions;
            }

            #region INotifyPropertyChanged Members

            public event PropertyChangedEventHandler PropertyChanged
            {
                add { propertyChanged += value; }
                remove { propertyChanged -= value; }
            }

            #endregion

            /// <summary>
            /// "Name" stands for all five displayed name columns; any other name is raised as
            /// given.
            /// </summary>
            public void NotifyPropertyChanged(string propertyName)
            {
                if (propertyName == "Name")
                {
                    propertyChanged(this, new PropertyChangedEventArgs("Prefix"));
                    propertyChanged(this, new PropertyChangedEventArgs("Number"));
                    propertyChanged(this, new PropertyChangedEventArgs("Suffix"));
                    propertyChanged(this, new PropertyChangedEventArgs("Biomaterials"));
                    propertyChanged(this, new PropertyChangedEventArgs("Biomaterial"));
                }
                else
                {
                    propertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            /// <summary>
            /// Rebuilds Positions in number order in place, so the same collection object stays
            /// bound.
            /// </summary>
            public void SortPositions()
            {
                List<DeviceTaskMethodicPosition> list = Positions.OrderBy(o => o.PositionNum).ToList();
                Positions.Clear();
                foreach (var item in list)
                {
                    Positions.Add(item);
                }
            }

            /// <summary>
            /// Biomaterials allowed by any methodic the sample has an order for, read from the
            /// database on each get; null for a row without a sample.
            /// </summary>
            public IEnumerable<Biomaterial> Biomaterials
            {
                get
                {
                    if (DeviceTaskMethodicPosition.IdSample == null)
                    {
                        return null;
                    }

                    var methodicIds = DeviceTaskMethodicPosition.Sample.SampleOrders.Select(o => o.IdMethodic);
                    return new Select(new ROTOR_DB_dboDB().Provider)
                        .From<Biomaterial>()
                        .InnerJoin<MethodicBiomaterial>(BiomaterialsTable.IdColumn, MethodicBiomaterialsTable.IdBiomaterialColumn)
                        .Where(MethodicBiomaterialsTable.IdMethodicColumn).In(methodicIds)
                        .ExecuteTypedList<Biomaterial>();
                }
            }

            public Biomaterial Biomaterial
            {
                get
                {
                    if (DeviceTaskMethodicPosition.IdSample == null)
                    {
                        return null;
                    }

                    return DeviceTaskMethodicPosition.Sample.Biomaterial;
                }
                // A new biomaterial is saved with the sample at once, not on the task's Save.
                set
                {
                    if (DeviceTaskMethodicPosition.IdSample != null)
                    {
                        DeviceTaskMethodicPosition.Sample.Biomaterial = value;
                        DeviceTaskMethodicPosition.Sample.Save();
                    }
                }
            }
        }
        #endregion

    }
}
