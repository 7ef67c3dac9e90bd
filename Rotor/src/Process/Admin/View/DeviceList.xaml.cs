using System.Windows;
using System.Windows.Controls;

namespace Rotor.Process.Admin.View
{
	/// <summary>
	/// Interaction logic for deviceList.xaml
	/// </summary>
	public partial class DeviceList : System.Windows.Controls.UserControl
	{
		/// <summary>
		/// Holds no logic beyond loading the XAML.
		/// </summary>
		public DeviceList()
		{
			this.InitializeComponent();
		}
	}
}
