using System.Windows;
using System.Windows.Controls;

namespace Rotor.CommonControls.RepeatAnalyseDialog
{
	/// <summary>
	/// Interaction logic for viewRepeatAnalyse.xaml
	/// </summary>
	public partial class viewRepeatAnalyse : UserControl
	{
		/// <summary>
		/// This view has no logic beyond loading its XAML.
		/// </summary>
		public viewRepeatAnalyse()
		{
			this.InitializeComponent();
		}
	}
}
