using System.Windows.Controls;

namespace Rotor.Process.Analysis.View
{
    /// <summary>
    /// The earlier (repeated) results of a sample's order, for vmOldSampleResultsDialog.
    /// </summary>
    public partial class viewOldSampleResultsDialog : UserControl
    {
        public viewOldSampleResultsDialog()
        {
            InitializeComponent();
        }
    }
}
