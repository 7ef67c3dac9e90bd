/*
 * Code-behind for the results list view with no logic beyond loading its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Rotor.Process.Analysis.View
{
    /// <summary>
    /// Interaction logic for viewResultsList.xaml
    /// </summary>
    public partial class viewResultsList : UserControl
    {
        public viewResultsList()
        {
            InitializeComponent();
        }
    }
}
