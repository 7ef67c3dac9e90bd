/*
 * Code-behind that routes the OK and Cancel commands to the vmSelectMethodicNSerie in DataContext.
 * OK calls Confirm(false) and Cancel calls Confirm(true). OK is enabled only when CanConfirm
 * allows it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Rotor.Process.Analysis.ViewModel;

namespace Rotor.Process.Analysis.View
{
    /// <summary>
    /// Interaction logic for viewSelectMethodicNSerie.xaml
    /// </summary>
    public partial class viewSelectMethodicNSerie : UserControl
    {
        public viewSelectMethodicNSerie()
        {
            InitializeComponent();
        }

        private void Ok_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ((vmSelectMethodicNSerie)DataContext).Confirm(false);
        }


        private void Ok_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // This handler can run before DataContext is assigned; the null check keeps OK
            // disabled until then.
            e.CanExecute = DataContext != null && ((vmSelectMethodicNSerie)DataContext).CanConfirm();
        }

        private void Cancel_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ((vmSelectMethodicNSerie)DataContext).Confirm(true);
        }
    }
}
