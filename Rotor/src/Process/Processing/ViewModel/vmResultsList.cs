/*
 * Lists sample results in one of three exclusive groupings: by sample, by device task (Checked
 * tasks only) or by patient. Choosing a task or patient sets IdTask or IdPatient on the
 * SampleTaskProvider behind Samples and reloads it. Results runs a fresh query for the chosen
 * sample's order on every read. The grouping flags switch each other off and clear the selections.
 * Revoking authorization resets result statuses, moves Checked tasks back to Burned, reloads both
 * lists and raises refresh events through App.EventsManager, whose handler is attached in the
 * constructor and detached in OnDispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ControlLibrary.Popups;
using DataAccess.Entities;
using DataAccess.Providers;
using Rotor.Process.Processing.View;
using SubSonic.Query;
using Utilities.DataVirtualization;
using System.Collections.ObjectModel;
using Utilities.MVVM;
using Rotor.Interoperability;


namespace Rotor.Process.Processing.ViewModel
{
    class vmResultsList : MultiViewWorkspace<viewResultList>
    {
        #region Constructors

        public vmResultsList()
        {
            DisplayName = Rotor.Properties.Resources.ResultsWord;

            // Paired with the removal in OnDispose; while subscribed, the event source holds a
            // delegate to this instance.
            App.EventsManager.OnRefreshAuthorizedList += EventsManager_OnRefreshAuthorizedList;

            SelectedSamples = new ObservableCollection<SampleTask>();
            Samples = new VirtualizingCollection<SampleTask>(new SampleTaskProvider());
            // Only tasks with status Checked are listed. Revoking authorization moves tasks back to
            // Burned, which drops them from this list on refresh.
            DeviceTasks = new VirtualizingCollection<DeviceTask>(new ItemsProvider<DeviceTask>()
                                                        {
                                                            SearchExpression = o => o.Status == (int)DataAccess.Enums.DeviceTaskStatus.Checked
                                                        });
            Patients = new VirtualizingCollection<Patient>(new ItemsProvider<Patient>());
            // The field starts false, so this runs the setter's true branch: it clears
            // SelectedSample, sets both provider filters to null and refreshes Samples. It must
            // come after Samples is created, because that setter dereferences
            // Samples.ItemsProvider.
            IsGroupedBySamples = true;
        }

        private void EventsManager_OnRefreshAuthorizedList(object sender, EventArgs e)
        {
            // A raise with a null sender is ignored and reloads nothing.
            if (sender != null)
            {
                Samples.Refresh();
                DeviceTasks.Refresh();
            }
        }

        #endregion // Constructors

        #region Samples

        public VirtualizingCollection<SampleTask> Samples { get; private set; }

        public ObservableCollection<SampleTask> SelectedSamples { get; private set; }

        SampleTask selectedSample;
        /// <summary>
        /// Results is computed from the selection, so a change also announces Results and makes
        /// bound views query again.
        /// </summary>
        public SampleTask SelectedSample
        {
            get { return selectedSample; }
            set
            {
                if (selectedSample != value)
                {
                    selectedSample = value;
                    OnPropertyChanged<vmResultsList>(o => o.SelectedSample);
                    OnPropertyChanged<vmResultsList>(o => o.Results);
                }
            }
        }

        /// <summary>
        /// Nothing is cached: each read builds a new Select and returns a new list, or null when no
        /// sample is chosen. Result sets are joined to their results by result id, limited to the
        /// chosen sample's IdOrder, and results with status Old are left out.
        /// </summary>
        public List<SampleResultSet> Results
        {
            get
            {
                if (SelectedSample == null)
                    return null;

                SqlQuery sqlQuery = new Select(new ROTOR_DB_dboDB().Provider, SampleResultSetsTable.IdColumnQualifiedName,
                        SampleResultSetsTable.IdResultColumnQualifiedName,
                        SampleResultSetsTable.ResultValueColumnQualifiedName,
                        SampleResultSetsTable.CreatedByColumnQualifiedName,
                        SampleResultSetsTable.CreatedOnColumnQualifiedName)
                    .From<SampleResult>().InnerJoin<SampleResultSet>(SampleResultsTable.IdColumn, SampleResultSetsTable.IdResultColumn)
                    .Where(SampleResultsTable.IdOrderColumn).IsEqualTo(SelectedSample.IdOrder)
                    .And(SampleResultsTable.ResultStatusColumn).IsNotEqualTo((int)DataAccess.Enums.ResultStatus.Old);

                return sqlQuery.ExecuteTypedList<SampleResultSet>();
            }
        }

        #endregion // Samples

        #region Tasks

        public VirtualizingCollection<DeviceTask> DeviceTasks { get; private set; }

        DeviceTask selectedTask;
        public DeviceTask SelectedTask
        {
            get { return selectedTask; }
            // Task and patient filters exclude each other. IdPatient is cleared and IdTask is
            // reset to -1 before the task id is applied, also when the value is unchanged, and
            // Samples always reloads.
            set
            {
                (Samples.ItemsProvider as SampleTaskProvider).IdPatient = null;
                (Samples.ItemsProvider as SampleTaskProvider).IdTask = -1;
                // For a null task, IdTask stays at -1 and not null, so the provider still receives
                // a task id.
                if (value != null)
                {
                    (Samples.ItemsProvider as SampleTaskProvider).IdTask = value.Id;
                }

                // Only a real change is announced, but the refresh below runs on every set.
                if (selectedTask != value)
                {
                    selectedTask = value;
                    OnPropertyChanged<vmResultsList>(o => o.SelectedTask);
                }

                Samples.Refresh();
            }
        }

        #endregion // Tasks

        #region Patient

        public VirtualizingCollection<Patient> Patients { get; private set; }

        Patient selectedPatient;
        public Patient SelectedPatient
        {
            get { return selectedPatient; }
            // This mirrors SelectedTask: IdTask is cleared and IdPatient is reset to -1 before the
            // patient id is applied, and Samples always reloads.
            set
            {
                (Samples.ItemsProvider as SampleTaskProvider).IdTask = null;
                (Samples.ItemsProvider as SampleTaskProvider).IdPatient = -1;
                if (value != null)
                {
                    (Samples.ItemsProvider as SampleTaskProvider).IdPatient = value.Id;
                }

                if (selectedPatient != value)
                {
                    selectedPatient = value;
                    OnPropertyChanged<vmResultsList>(o => o.SelectedPatient);
                }

                Samples.Refresh();
            }
        }

        #endregion // Patient
        #region Fields

        #region Isgroupedby

        /// <summary>
        /// Setting true switches the other two flags off. Their setters only store and announce
        /// false values, so the calls go just one level deep. Trace: true here sets both other
        /// flags false, clears SelectedSample, sets SelectedTask to null (IdPatient null, IdTask
        /// -1, Samples reloaded), then reloads DeviceTasks. Setting false only stores the value and
        /// announces it.
        /// </summary>
        public bool IsGroupedByTasks
        {
            get
            {
                return isGroupedByTasks;
            }
            set
            {
                if (isGroupedByTasks != value)
                {
                    isGroupedByTasks = value;

                    if (value)
                    {
                        IsGroupedBySamples = false;
                        IsGroupedByPatients = false;
                        SelectedSample = null;
                        SelectedTask = null;
                        DeviceTasks.Refresh();
                    }

                    OnPropertyChanged<vmResultsList>(o => IsGroupedByTasks);
                }
            }
        }
        bool isGroupedByTasks;

        public bool IsGroupedBySamples
        {
            get
            {
                return isGroupedBySamples;
            }
            set
            {
                if (isGroupedBySamples != value)
                {
                    isGroupedBySamples = value;

                    // Unlike choosing no task or patient, which leaves -1, the sample grouping
                    // sets both provider ids to null before reloading.
                    if (value)
                    {
                        IsGroupedByTasks = false;
                        IsGroupedByPatients = false;
                        SelectedSample = null;
                        (Samples.ItemsProvider as SampleTaskProvider).IdTask = null;
                        (Samples.ItemsProvider as SampleTaskProvider).IdPatient = null;
                        Samples.Refresh();
                    }

                    OnPropertyChanged<vmResultsList>(o => IsGroupedBySamples);
                }
            }
        }
        bool isGroupedBySamples;

        public bool IsGroupedByPatients
        {
            get
            {
                return isGroupedByPatients;
            }
            set
            {
                if (isGroupedByPatients != value)
                {
                    isGroupedByPatients = value;

                    // Setting SelectedPatient to null sets IdTask to null and IdPatient to -1, and
                    // that setter reloads Samples.
                    if (value)
                    {
                        IsGroupedByTasks = false;
                        IsGroupedBySamples = false;
                        SelectedSample = null;
                        SelectedPatient = null;
                    }

                    OnPropertyChanged<vmResultsList>(o => IsGroupedByPatients);
                }
            }
        }
        bool isGroupedByPatients;

        #endregion // Isgroupedby

        #endregion // Fields


        #region Commands

        public void DeAuthorizeResults()
        {
            // Passes a copy of the ticked rows, so refreshes during the update do not change the
            // rows being handled.
            DeAuthorizeResults(SelectedSamples.ToList());
        }

        /// <summary>
        /// Cancels the authorization of every result listed (those of the chosen task or patient).
        /// </summary>
        public void DeAuthorizeAllResults()
        {
            // Copies the loaded rows first, for the same reason as above.
            DeAuthorizeResults(Samples.ToList());
        }

        private void DeAuthorizeResults(IList<SampleTask> rows)
        {

            // Does nothing when no rows are given.
            if (rows.Count == 0)
                return;

            // Loads the SampleResult rows whose Id matches any IdResult of the given rows.
            var sampleResults = new Select(new ROTOR_DB_dboDB().Provider).From<SampleResult>()
                        .Where(SampleResultsTable.IdColumn)
                        .In(rows.Select(o => o.IdResult))
                        .ExecuteTypedList<SampleResult>();

            // Each save is a separate call, so a failure part way leaves the earlier results
            // already changed.
            foreach (var result in sampleResults)
            {
                // Every given result gets status 0 and is saved one by one.
                result.ResultStatus = (int)DataAccess.Enums.ResultStatus.New;
                result.Save();
            }

            // data is refreshed in TaskVM, because device tasks are common
            var tasks = new Select(new ROTOR_DB_dboDB().Provider).From<DeviceTask>().Where(DeviceTasksTable.IdColumn).In(rows.Select(o => o.IdTask).Distinct()).ExecuteTypedList<DeviceTask>();

            // The tasks are the distinct IdTask values of the rows. Two rows from one task
            // therefore give one status update and one RefreshResultList event.
            foreach (var deviceTask in tasks)
            {
                // Only tasks still marked Checked go back to Burned. Tasks in other states are left
                // unchanged but are still announced below.
                if (deviceTask.Status == (int)DataAccess.Enums.DeviceTaskStatus.Checked)
                {
                    deviceTask.Status = (int)DataAccess.Enums.DeviceTaskStatus.Burned;
                    deviceTask.Save();
                }


                App.EventsManager.RefreshResultList(this, deviceTask.Id);

            }
            // The reloads run after all saves, so both lists show the new statuses.
            // RefreshTaskList then tells the task views to reload.
            Samples.Refresh();
            DeviceTasks.Refresh();
            App.EventsManager.RefreshTaskList();
        }


        /// <summary>
        /// Enables the commands that act on ticked rows once at least one row is ticked.
        /// </summary>
        public bool CanExecuteCmdWithSelectedSample()
        {
            return (SelectedSamples.Count > 0);
        }

        public bool CanExecuteCmdWithAllResults()
        {
            // Printing all results needs a chosen task or patient and at least one loaded row. In
            // the sample grouping a task or patient chosen before no longer limits the rows.
            return !IsGroupedBySamples && (SelectedTask != null || SelectedPatient != null) && Samples.Count > 0;
        }

        /// <summary>
        /// The report gets the IdResult of each ticked row.
        /// </summary>
        public void PrintSelectedSampleResults()
        {

            var report = new vmResultListReport(SelectedSamples.Select(o => o.IdResult));
            PopupDialog.Show(report);
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            // Detaches the handler attached in the constructor.
            App.EventsManager.OnRefreshAuthorizedList -= EventsManager_OnRefreshAuthorizedList;
        }

        public void PrintSampleResults()
        {
            IEnumerable<long> ids;
            // Task grouping prints every result attached to the task itself. Patient and sample
            // grouping print the rows loaded in Samples.
            if (IsGroupedByTasks)
            {
                // In this branch the ids come from the task's SampleResults collection, not from
                // the loaded Samples rows.
                ids = SelectedTask.SampleResults.Select(o => o.Id);
            }
            else
            {
                ids = Samples.Select(o => o.IdResult);
            }
            var report = new vmResultListReport(ids);
            PopupDialog.Show(report);
        }

        #endregion // Commands
    }
}
