/*
 * Code-behind for the parameters editor that moves values the view model cannot get through
 * bindings. Each change to either password box is copied into vmParametersEdit. Save, cancel,
 * folder choice and config opening are routed commands passed on to the same view model. The
 * handlers other than the password ones cast DataContext to vmParametersEdit directly.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

using Rotor.Process.Admin.ViewModel;


namespace Rotor.Process.Admin.View
{
    /// <summary>
    /// Interaction logic for viewParametersEdit.xaml
    /// </summary>
    public partial class viewParametersEdit : UserControl
    {
        public viewParametersEdit()
        {
            InitializeComponent();
        }
		protected void pbPassword_PasswordChanged(object sender, RoutedEventArgs e)
		{
			{
				// A PasswordBox's Password is not a bindable property, so each change is pushed to
				// the view model here; without a vmParametersEdit context it is dropped.
				var vm = DataContext as vmParametersEdit;
				if (vm != null) vm.DBUserPwd = this.pbPassword.Password;
			}
		}
		protected void pbPasswordConfirm_PasswordChanged(object sender, RoutedEventArgs e)
		{
			{
				var vm = DataContext as vmParametersEdit;
				if (vm != null) vm.PasswordConfirm = this.pbPasswordConfirm.Password;
			}
		}

		private void Save_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// Save stays disabled while there is no DataContext, and otherwise the view model
			// decides.
			e.CanExecute = DataContext != null && ((vmParametersEdit)DataContext).OnSaveCanExecute();
		}

		private void Save_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			// A code still being typed in a grid is committed first, so that it is saved too.
			dgMethodics.CommitEdit(DataGridEditingUnit.Row, true);
			dgMethodicResults.CommitEdit(DataGridEditingUnit.Row, true);
			dgResultValues.CommitEdit(DataGridEditingUnit.Row, true);
			((vmParametersEdit)DataContext).OnSaveExecute();
		}

		private void Cancel_OnExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			((vmParametersEdit)DataContext).OnCancelExecute();
		}

		/// <summary>
		/// The command parameter names the folder setting the chosen folder goes to.
		/// </summary>
		private void ChooseDirectory_OnExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			var dlg = new Microsoft.Win32.OpenFolderDialog();
			// ShowDialog returns a nullable bool, so a closed or cancelled dialog leaves the
			// setting unchanged.
			if (dlg.ShowDialog().Equals(true))
				((vmParametersEdit)DataContext).ChooseDirectory((string)e.Parameter, dlg.FolderName);
		}

		private void OpenConfig_OnExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			((vmParametersEdit)DataContext).OpenConfig();
		}
	}
}
