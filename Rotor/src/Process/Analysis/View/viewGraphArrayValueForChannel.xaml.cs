using System.Windows.Controls;

namespace Rotor.Process.Analysis.View
{
    /// <summary>
    /// The curves of one channel (a ChannelResult): the plot, and the list where the user leaves
    /// curves out of the calculation.
    /// </summary>
    public partial class viewGraphArrayValueForChannel : UserControl
    {
        public viewGraphArrayValueForChannel()
        {
            InitializeComponent();
        }
    }
}
