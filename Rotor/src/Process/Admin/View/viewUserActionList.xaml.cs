/*
 * Hosts the user-action list and handles a routed command by turning its parameter, a list of
 * items, into a UserAction array passed to the view model's DeleteActions.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DataAccess.Entities;
using Rotor.Process.Admin.ViewModel;

namespace Rotor.Process.Admin.View
{
	/// <summary>
	/// Interaction logic for viewUserActionList.xaml
	/// </summary>
	public partial class viewUserActionList : UserControl
	{
		public viewUserActionList()
		{
			InitializeComponent();
		}

		private void Delete_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			IList items = ((IList)e.Parameter);
			// Each item must be a UserAction and the DataContext a vmUserActionsList, or a cast
			// throws.
			var ds = new UserAction[items.Count];
			int i = 0;
			foreach (object item in items) ds[i++] = (UserAction)item;
			((vmUserActionsList)DataContext).DeleteActions(ds);
		}
	}
}
