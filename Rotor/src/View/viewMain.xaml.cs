using System.Windows.Controls;

namespace Rotor.View
{
    /// <summary>
    /// Interaction logic for viewMain.xaml
    /// </summary>
    public partial class viewMain : UserControl
    {
        public viewMain()
        {
            // The ribbon and dimmer are declared in XAML and need no setup here.
            InitializeComponent();
        }
    }
}
