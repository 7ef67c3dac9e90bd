using System;

namespace Rotor.CommonControls
{
    public interface ISimpleGridViewModel
    {
        object SelectedItem { get; set; }
        void SelectedItemEdited();
        /// <summary>
        /// Raised with a message text for the view.
        /// </summary>
        event Action<string> ShowMessage;
    }
}
