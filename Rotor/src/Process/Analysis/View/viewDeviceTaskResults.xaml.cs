/*
 * Code-behind for the task results view, routing each command binding to the view model held in
 * DataContext, mostly through IRunResultsViewModel. Each CanExecute handler checks for a null
 * DataContext first, and the validate checks also check the parameter, before casting and asking
 * the view model. The Executed handlers cast without checks and depend on their CanExecute partner
 * having passed. The filter recalculation command is the exception: it acts on the RunData of the
 * element that raised it, not on the view's DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Rotor.Process.Analysis.ViewModel;
using System.Windows.Controls.Primitives;
using System.Diagnostics;
using DataAccess.Entities;
using Rotor.Commands;

namespace Rotor.Process.Analysis.View
{
    /// <summary>
    /// Логика взаимодействия для viewDeviceTaskResults.xaml
    /// </summary>
    public partial class viewDeviceTaskResults : UserControl
    {
        public viewDeviceTaskResults()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Plain field-backed property with no change notification, so a binding only sees the
        /// value present when it reads it.
        /// </summary>
        private Visibility _resultsVisibility;
        public Visibility ResultsVisibility
        {
            get { return _resultsVisibility; }
            set { _resultsVisibility = value; }
        }

        private void Edit_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ((IRunResultsViewModel) this.DataContext).EditTask();
        }

        private void ValidateResults_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The && order matters: a null DataContext or parameter yields false before any cast;
            // a parameter of another type makes the cast throw.
            e.CanExecute = (this.DataContext != null) && (e.Parameter != null) && ((IRunResultsViewModel)this.DataContext).CanExecuteValidateCommand((ValidateCommandParameter)e.Parameter);
        }

        private void ValidateResults_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ((IRunResultsViewModel)this.DataContext).Validate((ValidateCommandParameter) e.Parameter);
        }

        private void ValidateAllResults_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ((IRunResultsViewModel)this.DataContext).ValidateAll((ValidateCommandParameter) e.Parameter);
        }

        private void RecalculateTask_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // The message box is modal, so recalculation starts only after the user dismisses it;
            // there is no way to cancel from here.
            MessageBox.Show(Properties.Resources.WarningBeforeOpensRotor);
            ((IRunResultsViewModel)this.DataContext).Recalculate();
        }

        private void RecalculateTask_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (this.DataContext != null) && ((IRunResultsViewModel)this.DataContext).CanRecalculate();
        }

        private void ValidateAllResults_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Same guard order as single-result validation, but it asks the view model about
            // validating all results.
            e.CanExecute = (this.DataContext != null) && (e.Parameter != null) && ((IRunResultsViewModel)this.DataContext).CanExecuteValidateAllCommand((ValidateCommandParameter)e.Parameter);
        }

        private void RepeatAnalyze_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ((IRunResultsViewModel)this.DataContext).RepeatAnalyze();
        }

        private void RepeatAnalyze_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (this.DataContext != null) && ((IRunResultsViewModel)this.DataContext).CanExecuteRepeatAnalyzeCommand();
        }

        private void RepeatTaskAnalyze_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ((IRunResultsViewModel) this.DataContext).RepeatTaskAnalyze();
        }

        private void RepeatTaskAnalyze_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (this.DataContext != null) && ((IRunResultsViewModel)this.DataContext).CanExecuteRepeatTaskAnalyzeCommand();
        }

        private void ViewOldResults_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ((IRunResultsViewModel)this.DataContext).ViewOldResults();
        }

        private void ViewOldResults_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (this.DataContext != null) && ((IRunResultsViewModel)this.DataContext).CanExecuteViewOldResults();
        }

        /// <summary>
        /// Casts to the concrete vmDeviceTaskResults rather than the interface, so it works only
        /// when DataContext is that class; no CanExecute handler for it is in this file.
        /// </summary>
        private void SetCalibrationRun_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ((vmDeviceTaskResults) this.DataContext).SetCalibrationRun();
        }

        private void ValidateTaskResults_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ((IRunResultsViewModel)this.DataContext).ValidateTask((ValidateCommandParameter)e.Parameter);
        }

        private void ValidateTaskResults_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Unlike the other validate checks, the parameter is not tested for null; a null
            // parameter reaches CanValidateTask as null.
            e.CanExecute = (this.DataContext != null) && ((IRunResultsViewModel)this.DataContext).CanValidateTask((ValidateCommandParameter)e.Parameter);
        }

        private void RepeatAnalyze4All_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ((IRunResultsViewModel)this.DataContext).RepeatAnalyze4All();
        }

        private void RepeatAnalyze4All_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (this.DataContext != null) && ((IRunResultsViewModel)this.DataContext).CanRepeatAnalyze4All();
        }

        /// <summary>
        /// Uses the DataContext of the element the binding is on, which is a RunData row, not the
        /// view model.
        /// </summary>
        private void RecalculateOnFilterChanged_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ((RunData)((FrameworkElement) sender).DataContext).Recalculate();
        }

        private void RecalculateOnFilterChanged_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The type test makes the result false for any other DataContext, null included,
            // before the cast.
            e.CanExecute = ((FrameworkElement)sender).DataContext is RunData && ((RunData)((FrameworkElement)sender).DataContext).CanRecalculate();
        }
    }
}
