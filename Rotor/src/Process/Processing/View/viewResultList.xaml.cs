/*
 * Code-behind for the result list. It routes the print and de-authorization commands to the
 * vmResultsList view model in DataContext. The CanExecute handlers enable commands according to
 * whether a sample is selected or whether the view model allows acting on all results.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Rotor.Process.Processing.ViewModel;

namespace Rotor.Process.Processing.View
{
    public partial class viewResultList : UserControl
    {
        public viewResultList()
        {
            InitializeComponent();
        }

        private void DeAuthorizeAllResultsCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// Prints every listed result; PrintResults_Executed prints only the selected sample's
        /// results.
        /// </summary>
        private void PrintAllResultsCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ((vmResultsList)DataContext).PrintSampleResults();
        }

        private void SelectedSampleCmd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // DataContext is checked before the cast so that the command is simply disabled until
            // a view model is bound.
            e.CanExecute = DataContext != null && ((vmResultsList)DataContext).CanExecuteCmdWithSelectedSample();
        }

        private void AllResultsCmd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = DataContext != null && ((vmResultsList)DataContext).CanExecuteCmdWithAllResults();
        }

        private void PrintResults_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ((vmResultsList)DataContext).PrintSelectedSampleResults();
        }

        /// <summary>
        /// Cancels the authorization of the selected results; the "all" command below cancels it
        /// for every listed result.
        /// </summary>
        private void CancelResultAuthorization_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ((vmResultsList)DataContext).DeAuthorizeResults();
        }

        private void CancelAllResultAuthorization_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ((vmResultsList)DataContext).DeAuthorizeAllResults();
        }
    }
}
