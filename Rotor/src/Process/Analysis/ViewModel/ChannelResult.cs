using System.Collections.ObjectModel;
using Utilities.MVVM;

namespace Rotor.Process.Analysis.ViewModel
{
    /// <summary>
    /// The curves measured in one channel, one per position and value; DisplayName is the channel
    /// name.
    /// </summary>
    public class ChannelResult : ViewModelBase
    {
        public ChannelResult(string channelName)
        {
            DisplayName = channelName;
            Polylines = new ObservableCollection<GraphResult>();
        }

        public ObservableCollection<GraphResult> Polylines { get; private set; }
    }
}
