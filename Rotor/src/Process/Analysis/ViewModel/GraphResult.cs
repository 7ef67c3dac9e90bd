using System.Windows.Media;
using Utilities.MVVM;

namespace Rotor.Process.Analysis.ViewModel
{
    /// <summary>
    /// One measured curve of a position in a channel. IsFiltered marks a curve left out of the
    /// calculation; it starts as the stored error flag of the channel.
    /// </summary>
    public class GraphResult : ViewModelBase
    {
        private bool isFiltered;

        public GraphResult(string name, bool isError)
        {
            DisplayName = name;
            isFiltered = isError;
            Points = new PointCollection();
        }

        public int PositionNum { get; set; }

        public string ChannelName { get; set; }

        public Brush Color { get; set; }

        public PointCollection Points { get; private set; }

        public bool IsFiltered
        {
            get { return isFiltered; }
            set
            {
                if (isFiltered != value)
                {
                    isFiltered = value;
                    OnPropertyChanged("IsFiltered");
                }
            }
        }
    }
}
