/*
 * Syncs two PasswordBox controls with the vmUserEdit view model by hand: a new DataContext copies
 * its Password and PasswordConfirm into the boxes, and each box's PasswordChanged handler copies
 * its text back.
 */
using System.Windows;
using System.Windows.Controls;
using Rotor.Process.Admin.ViewModel;

namespace Rotor.Process.Admin.View
{
	/// <summary>
	/// Interaction logic for viewUserEdit.xaml
	/// </summary>
	public partial class viewUserEdit : UserControl
	{
		public viewUserEdit()
		{
			this.InitializeComponent();
		}

		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);
			// Only a DataContext change refreshes the boxes; a context that is not a vmUserEdit
			// leaves their previous text in place.
			if (e.Property == DataContextProperty)
			{
				var vmUser = DataContext as vmUserEdit;
				if (vmUser != null)
				{
					// Setting Password raises PasswordChanged, so the handlers below write these
					// same values back into the view model.
					pbPassword.Password = vmUser.Password;
					pbPasswordConfirm.Password = vmUser.PasswordConfirm;
				}
			}
		}

		protected void pbPassword_PasswordChanged(object sender, RoutedEventArgs e)
		{
			var vmUser = DataContext as vmUserEdit;
			if (vmUser != null) vmUser.Password = pbPassword.Password;
		}

		protected void pbPasswordConfirm_PasswordChanged(object sender, RoutedEventArgs e)
		{
			var vmUser = DataContext as vmUserEdit;
			if (vmUser != null) vmUser.PasswordConfirm = pbPasswordConfirm.Password;
		}
	}
}
