using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using Utilities.MVVM;

using Rotor.Process.Admin.ViewModel;
using View = Rotor.Process.Admin.ViewModel.View;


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
		/// <summary>
		/// PasswordBox.Password cannot be data-bound, so every change is copied into the view model
		/// by hand.
		/// </summary>
		protected void pbPassword_PasswordChanged(object sender, RoutedEventArgs e)
		{
			{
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
			// With no DataContext, Save stays disabled. The handlers below assume the DataContext
			// is a vmParametersEdit.
			e.CanExecute = DataContext != null && ((vmParametersEdit)DataContext).OnSaveCanExecute();
		}

		private void Save_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			((vmParametersEdit)DataContext).OnSaveExecute();
		}

		private void Cancel_OnExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			((vmParametersEdit)DataContext).OnCancelExecute();
		}

		private void ChooseDirectory_OnExecuted(object sender, ExecutedRoutedEventArgs e)
		{
		}

		private void OpenConfig_OnExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			((vmParametersEdit)DataContext).OpenConfig();
		}
	}
}
