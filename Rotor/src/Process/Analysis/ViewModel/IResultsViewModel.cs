/*
 * Contract for a results view model that exposes five numbered commands, each as a can-execute
 * check paired with an execute method taking an untyped parameter.
 */
using System.Windows;
using Rotor.Commands;

namespace Rotor.Process.Analysis.ViewModel
{
    public interface IResultsViewModel
    {
        #region commands

        bool CanExecuteCommand1(object parameter);
        bool CanExecuteCommand2(object parameter);
        bool CanExecuteCommand3(object parameter);
        bool CanExecuteCommand4(object parameter);
        bool CanExecuteCommand5(object parameter);

        void ExecuteCommand1(object parameter);
        void ExecuteCommand2(object parameter);
        void ExecuteCommand3(object parameter);
        void ExecuteCommand4(object parameter);
        void ExecuteCommand5(object parameter);
        #endregion
    }
}
