/*
 * Code-behind that forwards the Save and Close commands to the ISimpleGridExViewModel in
 * DataContext. Save is enabled only when a DataContext is set and its CanSave returns true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Rotor.CommonControls
{
    /// <summary>
    /// Interaction logic for viewSimpleGridEx.xaml
    /// </summary>
    public partial class viewSimpleGridEx : UserControl
    {
        public viewSimpleGridEx()
        {
            InitializeComponent();
        }

        private void Save_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // CanExecute can be queried before DataContext is assigned, so the null check keeps
            // Save disabled until then. Any DataContext that is not an ISimpleGridExViewModel
            // makes the cast throw.
            e.CanExecute = DataContext != null && ((ISimpleGridExViewModel)DataContext).CanSave();
        }

        private void Save_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ((ISimpleGridExViewModel)DataContext).Save();
        }

        private void Close_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ((ISimpleGridExViewModel)DataContext).Close();
        }
    }
}
