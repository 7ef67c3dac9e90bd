/*
 * Routes the journal's commands to vmDoneDeviceTasksList. Each Executed handler calls the matching
 * view model method, and the CanExecute handlers ask the view model whether the action is allowed.
 * Printing opens a report popup for the selected task, and a double-click on the task grid edits
 * the task when task actions are allowed.
 */
using System.Windows.Controls;
using System.Windows.Input;
using ControlLibrary.Popups;
using DataAccess.Entities;
using Rotor.Process.Analysis.ViewModel;

namespace Rotor.Process.Analysis.View
{
    /// <summary>
    /// The journal of done device tasks (vmDoneDeviceTasksList).
    /// </summary>
    public partial class viewDoneDeviceTasksList : UserControl
    {
        public viewDoneDeviceTasksList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A DataContext of another type makes this cast throw, while a null DataContext gives
        /// null; this is why the CanExecute handlers check DataContext first.
        /// </summary>
        private vmDoneDeviceTasksList ViewModel
        {
            get { return (vmDoneDeviceTasksList)DataContext; }
        }

        private void NewTask_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ViewModel.NewTask();
        }

        private void TaskAction_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // CanExecute can be queried before the DataContext is set, so the null check comes
            // first and the command stays disabled until then.
            e.CanExecute = DataContext != null && ViewModel.CanDoTaskAction();
        }

        private void EditTask_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ViewModel.EditTask();
        }

        private void ViewTask_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ViewModel.ViewTask();
        }

        private void DeleteTasks_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ViewModel.DeleteTasks();
        }

        private void Undo_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = DataContext != null && ViewModel.UndoCanExecute();
        }

        private void Undo_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ViewModel.Undo();
        }

        private void PrintTask_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            PopupDialog.Show(new vmDeviceTaskReport(ViewModel.SelectedTask));
        }

        private void FilterList_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = DataContext != null && ViewModel.CanFilterList();
        }

        private void FilterList_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ViewModel.FilterList();
        }

        /// <summary>
        /// Offered for a task methodic that has a reagent serie.
        /// </summary>
        private void SetCalibrationRun_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var taskMethodic = e.Parameter as DeviceTaskMethodic;
            e.CanExecute = taskMethodic != null && taskMethodic.IdSerie != null;
        }

        private void SetCalibrationRun_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The cast relies on the CanExecute check above, which has confirmed that the
            // parameter is a DeviceTaskMethodic.
            ViewModel.SetCalibrationRun((DeviceTaskMethodic)e.Parameter);
        }

        private void dgTasks_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The double-click goes through the same CanDoTaskAction check as the edit command, so
            // it does nothing when editing is not allowed.
            if (ViewModel.CanDoTaskAction())
            {
                ViewModel.EditTask();
            }
        }
    }
}
