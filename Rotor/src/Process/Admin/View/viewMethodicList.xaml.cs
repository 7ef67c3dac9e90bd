/*
 * Code-behind for a methodic list control. Its handlers ask the user for a file through an
 * open-file dialog and pass the chosen path to the vmMethodicList view model held in DataContext,
 * and they save a committed grid row through the same view model. Every handler casts DataContext
 * to vmMethodicList, so the control only works with that view model bound.
 */
using System.Windows.Controls;
using Rotor.Process.Admin.ViewModel;
using System.Windows.Input;
using Microsoft.Win32;
using DataAccess.Entities;

namespace Rotor.Process.Admin.View
{
    /// <summary>
    /// Interaction logic for viewMethodicList.xaml
    /// </summary>
    public partial class viewMethodicList : UserControl
    {
        public viewMethodicList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A print template is chosen for the selected methodic.
        /// </summary>
        private void ChooseBlankFileCmd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // DataContext is checked first so that the cast is never reached before a view model
            // is bound; with no selected methodic the command stays disabled.
            e.CanExecute = DataContext != null && ((vmMethodicList)DataContext).SelectedEntity != null;
        }

        private void ChooseBlankFileCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            OpenFileDialog _dlg = new OpenFileDialog();
            // ShowDialog returns a nullable bool, and Equals(true) treats both false and null as a
            // cancel, so the view model is called only when a file was confirmed.
            if (_dlg.ShowDialog().Equals(true))
            {
                ((vmMethodicList)DataContext).ChooseBlank(_dlg.FileName);
            }
        }

        private void ImportMethodicsCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            OpenFileDialog _dlg = new OpenFileDialog();
            _dlg.DefaultExt = "mca";
            // The resource text is the description half of the filter pair, and "|*.mca" is the
            // pattern half, so only .mca files are listed.
            _dlg.Filter = Rotor.Properties.Resources.MethodicFilesFilterText + "|*.mca";
            if (_dlg.ShowDialog().Equals(true))
            {
                ((vmMethodicList)DataContext).ImportMethodics(_dlg.FileName);
            }
        }

        private void ImportMethodicCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // This is the same dialog setup as ImportMethodicsCmd_Executed, but the path goes to
            // ImportMethodic instead.
            OpenFileDialog _dlg = new OpenFileDialog();
            _dlg.DefaultExt = "mca";
            _dlg.Filter = Rotor.Properties.Resources.MethodicFilesFilterText + "|*.mca";
            if (_dlg.ShowDialog().Equals(true))
            {
                ((vmMethodicList)DataContext).ImportMethodic(_dlg.FileName);
            }
        }

        /// <summary>
        /// A committed row edit (the status) is written once the grid has put the new value into
        /// the methodic, which happens after this event.
        /// </summary>
        private void datagrid_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            if (e.EditAction == DataGridEditAction.Commit)
            {
                // The item is read now, so the deferred call saves the row whose edit ended rather
                // than whatever is current when it runs.
                var methodic = (Methodic)e.Row.Item;
                Dispatcher.BeginInvoke(new System.Action(() => ((vmMethodicList)DataContext).SaveMethodic(methodic)));
            }
        }
    }
}
