/*
 * Code-behind for the viewDeviceTaskResultsDialog user control, whose constructor only loads its
 * XAML content through InitializeComponent.
 */
using System.Windows.Controls;

namespace Rotor.Process.Analysis.View
{
    /// <summary>
    /// Interaction logic for viewDeviceTaskResultsDialog
    /// </summary>
    public partial class viewDeviceTaskResultsDialog : UserControl
    {
        public viewDeviceTaskResultsDialog()
        {
            InitializeComponent();
        }
    }
}
