/*
 * Lists finished device tasks, meaning those not Pending or Performed and not archived, through a
 * virtualizing collection. Deleting does not touch the database at once. It adds task ids to
 * MinusItems, Undo takes the most recent id back, and on dispose the tasks still listed there are
 * deleted through DeviceTaskManager. When IsShowSeries is set, the chosen methodic or reagent
 * serie narrows the query by a join on task methodics. Handlers added to App.EventsManager in the
 * constructor are removed in OnDispose.
 */
using System;
using System.Linq;
using System.Windows;
using DataAccess;
using DataAccess.Entities;
using DataAccess.Enums;
using DataAccess.Providers;
using SubSonic.Query;
using Utilities.MVVM;
using ControlLibrary.Popups;
using System.Linq.Expressions;

using Utilities.DataVirtualization;
using Utilities.SpecialCollections;
using Rotor.Process.Analysis.View;
using Rotor.Interoperability;
using Rotor.CommonControls.RepeatAnalyseDialog;
using Rotor.Commands;
using Rotor.Properties;

namespace Rotor.Process.Analysis.ViewModel
{
    public class vmDoneDeviceTasksList : MultiViewWorkspace<viewDoneDeviceTasksList>
    {
        #region Нажата кнопка удалить

        public void DeleteTasks()
        {
            
            if (MessageBox.Show(Properties.Resources.ConfirmDeleteTaskMessage, ResourceLibrary.Resources.ResDictionaryText.WarningWord, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                foreach (var task in SelectedTaskList)
                {
                    // The id is only queued here and is removed from the database in OnDispose.
                    DeviceTasks.ItemsProvider.MinusItems.Add(task.Id);
                }
                App.EventsManager.RefreshTaskList(this);
            }
        }
        #endregion

        
        
        public vmDoneDeviceTasksList()
        {

            // Both handlers must be removed in OnDispose, or the application-wide manager keeps
            // this view model alive.
            App.EventsManager.OnRefreshTaskList += EventsManager_OnRefreshTaskList;
            App.EventsManager.OnTaskCompleted += EventsManager_OnTaskCompleted;
			SelectedTaskList = new SafeNotifiedCollection<DeviceTask>();
			var itemsProvider = new ItemsProvider<DeviceTask>
									{
										SearchExpression = o => o.Status != (long) DeviceTaskStatus.Pending && o.Status != (long) DeviceTaskStatus.Performed &&  o.IsArchived == 0
									};
			// The hook runs each time the provider builds its query, so the current filter fields
			// apply on every refresh.
			itemsProvider.OnQueryConstructed += provider_OnQueryConstructed;
			DeviceTasks = new VirtualizingCollection<DeviceTask>(itemsProvider);

			DisplayName = Resources.DoneDeviceTasksText;
		}

		void provider_OnQueryConstructed(SqlQuery query)
		{
			if(IsShowSeries)
			{
                // If both a serie and a methodic are chosen, only the serie is used for filtering.
                if (filterMethodic != null || filterSerie != null)
				{
					query.InnerJoin<DeviceTaskMethodic>(DeviceTasksTable.IdColumn, DeviceTaskMethodicsTable.IdTaskColumn);
					if (filterSerie != null)
					{
                        query.And(DeviceTaskMethodicsTable.IdSerieColumn).IsEqualTo(filterSerie.Id);
					}
					else
					{
                        query.And(DeviceTaskMethodicsTable.IdMethodicColumn).IsEqualTo(filterMethodic.Id);
					}
				}
			}
		}

		private void EventsManager_OnTaskCompleted(object sender, DataEventArgs<DeviceTask> e)
		{
            // A task reported as completed opens straight away in its results view, with noResults
            // set to false.
            EditTask(e.Data, false);
		}

		private void EventsManager_OnRefreshTaskList(object sender, EventArgs e)
		{
			// The refresh clears the selection, so the index is saved first and restored
			// afterwards.
			var ind = SelectedTaskIndex;
			SelectedTask = null;
			SelectedTaskList.Clear();
			DeviceTasks.Refresh();
			OnPropertyChanged("DeviceTasks");
			SelectedTaskIndex = ind;
			OnPropertyChanged("SelectedTaskIndex");
		}

		public VirtualizingCollection<DeviceTask> DeviceTasks { get; private set; }
		public int SelectedTaskIndex { get; set; }
			
        private DeviceTask selectedTask;
        public DeviceTask SelectedTask
		{
			get { return selectedTask; }
			set
			{
				if (selectedTask != value)
				{
					selectedTask = value;
					OnPropertyChanged(o => o.SelectedTask);
				}
			}
		}


        public SafeNotifiedCollection<DeviceTask> SelectedTaskList { get; set; }
        
		private bool isShowSeries;
		public bool IsShowSeries
		{
			get { return isShowSeries; }
			set
			{
				if (isShowSeries != value)
				{
					isShowSeries = value;
					OnPropertyChanged(o => o.IsShowSeries);
				}
			}
		}

        /// <summary>
        /// The noResults flag is passed unchanged to the results view model. Editing passes false
        /// and viewing passes true.
        /// </summary>
        protected void EditTask(DeviceTask task, bool noResults)
        {
			var vm = new vmDeviceTaskResults(task, noResults);
			// A closed results view drops its application-wide event handlers.
			vm.RequestClose += (sender, e) => vm.Dispose();
			ChangeContent(vm);
        }

        public bool CanDoTaskAction()
        {
            return SelectedTask != null;
        }

        public void NewTask()
        {
            // Uses the first entry in App.DeviceModels, so at least one device model must exist.
            ChangeContent(new vmTaskRegistration(null, App.DeviceModels[0]));
        }

        public void EditTask()
        {
            EditTask(SelectedTask, false);
        }

        public void ViewTask()
        {
            EditTask(SelectedTask, true);
        }

        #region Undo/redo

        public bool UndoCanExecute()
        {
			return DeviceTasks.ItemsProvider.MinusItems.Count > 0;
        }

		public void Undo()
		{
			if(DeviceTasks.ItemsProvider.MinusItems.Count > 0)
			{
				// Only the last queued id is taken back. After deleting three tasks in one go, one
				// Undo brings back only the last of them.
				DeviceTasks.ItemsProvider.MinusItems.RemoveAt(DeviceTasks.ItemsProvider.MinusItems.Count - 1);
				App.EventsManager.RefreshTaskList(this);
			}
		}
		#endregion

		#region Set calibration task

		public void SetCalibrationRun(DeviceTaskMethodic taskMethodic)
		{
			// The serie's calibration is set to this task methodic and marked forced, then saved
			// before the lists refresh.
			taskMethodic.Serie.IdCalibrationTaskMethodic = taskMethodic.Id;
			taskMethodic.Serie.CalibrationTaskMethodicIsForced = 1;
			taskMethodic.Serie.Save();
			App.EventsManager.RefreshTaskList();
		}
		#endregion

        protected override void OnDispose()
        {
            App.EventsManager.OnRefreshTaskList -= EventsManager_OnRefreshTaskList;
            App.EventsManager.OnTaskCompleted -= EventsManager_OnTaskCompleted;
            // Deletions queued in MinusItems become permanent only here, through one query that
            // loads every queued task.
            if (DeviceTasks.ItemsProvider.MinusItems.Count > 0)
            {
                var tasks = new Select(new ROTOR_DB_dboDB().Provider).From<DeviceTask>().Where(DeviceTasksTable.IdColumn)
                    .In(DeviceTasks.ItemsProvider.MinusItems).ExecuteTypedList<DeviceTask>();
                foreach (var task in tasks)
                {
                    DeviceTaskManager.DeleteDeviceTask(task);
                }

            }
        }

		#region Filter list

		public bool CanFilterList()
		{
			return true;
		}

		public void FilterList()
		{
			// With IsShowSeries set, a picker chooses the filter and the list refreshes in
			// vm_OnSelected. Otherwise the list refreshes with no join.
			if(IsShowSeries)
			{
				var vm = new vmSelectMethodicNSerie();
				vm.OnSelected += vm_OnSelected;
				PopupDialog.ShowMinimized(vm);
			}
			else
			{
				DeviceTasks.Refresh();
			}
		}

		void vm_OnSelected(Methodic methodic, ReagentSerie serie)
		{
			filterMethodic = methodic;
			filterSerie = serie;
			// Choosing neither a methodic nor a serie turns series mode off, so later queries are
			// built without the join.
			if(filterSerie == null && filterMethodic == null)
			{
				IsShowSeries = false;
				OnPropertyChanged(o => o.IsShowSeries);
			}
			DeviceTasks.Refresh();
		}

		#endregion

		private void OnPropertyChanged(Expression<Func<vmDoneDeviceTasksList, object>> e)
		{
			OnPropertyChanged<vmDoneDeviceTasksList>(e);
		}

		/// <summary>
		/// Read by provider_OnQueryConstructed and set only by vm_OnSelected.
		/// </summary>
		private Methodic filterMethodic;
		private ReagentSerie filterSerie;
	}
}
