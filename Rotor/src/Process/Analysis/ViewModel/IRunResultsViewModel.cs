/*
 * Contract for a run results view model covering validation of one item, all items or a task,
 * recalculation, repeated analysis, old results and task editing. Every action except EditTask has
 * a check of matching name.
 */
using System.Windows;
using Rotor.Commands;

namespace Rotor.Process.Analysis.ViewModel
{
    public interface IRunResultsViewModel
    {
        void EditTask();
        #region commands
        /// <summary>
        /// The validate checks take the same ValidateCommandParameter as the action they guard, so
        /// availability can differ per choice.
        /// </summary>
        bool CanExecuteValidateCommand(ValidateCommandParameter parameter);        
        bool CanExecuteValidateAllCommand(ValidateCommandParameter parameter);
        bool CanValidateTask(ValidateCommandParameter parameter);
        bool CanRecalculate();

        void Validate(ValidateCommandParameter parameter);
        void ValidateAll(ValidateCommandParameter parameter);
        void ValidateTask(ValidateCommandParameter parameter);
        void Recalculate();

        void RepeatAnalyze();
        void RepeatAnalyze4All();

        bool CanExecuteRepeatAnalyzeCommand();
        void RepeatTaskAnalyze();

        bool CanExecuteRepeatTaskAnalyzeCommand();

        bool CanExecuteViewOldResults();
        void ViewOldResults();

        bool CanRepeatAnalyze4All();
        #endregion
    }
}
