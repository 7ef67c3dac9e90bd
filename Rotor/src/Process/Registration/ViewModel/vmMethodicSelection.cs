using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DataAccess.Entities;
using Rotor.Process.Registration.View;
using Utilities.MVVM;

namespace Rotor.Process.Registration.ViewModel
{
    /// <summary>
    /// Choice of methodics, shown in a popup: to order them for the selected samples, or (after
    /// ActivateFilterStyle) to filter the sample list by them. The choice is handed to
    /// SelectionComplete; its handler closes the popup.
    /// </summary>
    public class vmMethodicSelection : MultiViewWorkspace<viewMethodicSelection>
    {
        public event Action<ICollection<Methodic>> SelectionComplete;

        public vmMethodicSelection()
        {
            DisplayName = Rotor.Properties.Resources.OrderMethodics;
            SelectedMethodics = new ObservableCollection<Methodic>();
        }

        public ObservableCollection<Methodic> SelectedMethodics { get; private set; }

        /// <summary>
        /// True when the choice filters the sample list instead of ordering methodics.
        /// </summary>
        private bool isFilterStyle;

        /// <summary>
        /// Turns the dialog into a filter: an empty choice is accepted too, and means no filter.
        /// </summary>
        public void ActivateFilterStyle()
        {
            isFilterStyle = true;
            DisplayName = Rotor.Properties.Resources.SelectMethodicsText;
        }

        /// <summary>
        /// An order needs at least one methodic.
        /// </summary>
        public bool CanComplete()
        {
            return isFilterStyle || SelectedMethodics.Count > 0;
        }

        public void Complete()
        {
            if (SelectionComplete != null)
                SelectionComplete(SelectedMethodics);
        }

        public void Cancel()
        {
            CloseCommand.Execute(null);
        }
    }
}
