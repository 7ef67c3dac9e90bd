using System;
using System.Collections;

namespace Rotor.CommonControls
{
    public interface ISimpleGridViewModel
    {
        /// <summary>
        /// The rows the grid shows.
        /// </summary>
        IEnumerable Items { get; }
        object SelectedItem { get; set; }
        void SelectedItemEdited();
        /// <summary>
        /// Raised with a message text for the view.
        /// </summary>
        event Action<string> ShowMessage;
    }
}
