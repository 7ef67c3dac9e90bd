using System.Windows;

namespace Rotor.View
{
    /// <summary>
    /// The main window: the ribbon of viewMain above the open workspaces.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
