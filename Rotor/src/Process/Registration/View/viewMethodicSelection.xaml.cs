/*
 * Code-behind that forwards the view's OK and Cancel command bindings to the vmMethodicSelection
 * held in DataContext. OK is enabled only once a DataContext is set and its CanComplete returns
 * true.
 */
using System.Windows.Controls;
using System.Windows.Input;
using Rotor.Process.Registration.ViewModel;

namespace Rotor.Process.Registration.View
{
    public partial class viewMethodicSelection : UserControl
    {
        public viewMethodicSelection()
        {
            InitializeComponent();
        }

        private void Ok_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = DataContext != null && ((vmMethodicSelection)DataContext).CanComplete();
        }

        private void Ok_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ((vmMethodicSelection)DataContext).Complete();
        }

        private void Cancel_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ((vmMethodicSelection)DataContext).Cancel();
        }
    }
}
