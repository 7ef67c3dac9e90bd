using System.Windows.Controls;

namespace Rotor.Process.Analysis.View
{
    /// <summary>
    /// Manual entry of a reagent serie (vmSerieValuesEdit).
    /// </summary>
    public partial class viewSerieValuesEdit : UserControl
    {
        public viewSerieValuesEdit()
        {
            InitializeComponent();
        }
    }
}
