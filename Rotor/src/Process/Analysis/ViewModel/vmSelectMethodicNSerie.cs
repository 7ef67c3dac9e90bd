/*
 * View model for a dialog that picks a methodic and a reagent series. MethodicList loads methodics
 * without a filter. SerieList filters series by comparing IdMethodic with the selectedMethodicId
 * field, and the lambda reads that field when the filter runs. Setting SelectedMethodic updates
 * the id and refreshes SerieList, which then shows that methodic's series. Confirm passes the
 * choice to OnSelected subscribers and closes the workspace.
 */
using System;
using DataAccess.Entities;
using DataAccess.Providers;
using Rotor.Process.Analysis.View;
using Rotor.Process.Analysis.Localize;
using Utilities.DataVirtualization;
using Utilities.MVVM;

namespace Rotor.Process.Analysis.ViewModel
{
    class vmSelectMethodicNSerie : MultiViewWorkspace<viewSelectMethodicNSerie>
    {
        public vmSelectMethodicNSerie()
        {
            // -1 marks that no methodic is selected; the SelectedMethodic setter returns to it
            // whenever it is given null.
            selectedMethodicId = -1;
            DisplayName = Localize.Analysis.FilterTasks;

            //------------------ Methodic List -------------------//
            MethodicList = new VirtualizingCollection<Methodic>(new ItemsProvider<Methodic>());
            //---------------- /Methodic List -------------------//
      
            //------------------ Serie List -------------------//
            SerieList = new VirtualizingCollection<ReagentSerie>(new ItemsProvider<ReagentSerie>() { SearchExpression = (o => o.IdMethodic == selectedMethodicId) });
            //---------------- /Serie List -------------------//
        }

        private long selectedMethodicId;

        #region Methodic

        private VirtualizingCollection<Methodic> methodicList;
        public VirtualizingCollection<Methodic> MethodicList
        {
            get { return methodicList; }
            private set { methodicList = value; }
        }

        private Methodic selectedMethodic;
        public Methodic SelectedMethodic
        {
            get { return selectedMethodic; }
            set
            {
                selectedMethodic = value;
                if (selectedMethodic != null)
                {
                    selectedMethodicId = SelectedMethodic.Id;
                }
                else
                {
                    selectedMethodicId = -1;
                }
                SerieList.Refresh();
            }
        }

        #endregion

        #region Serie

        private VirtualizingCollection<ReagentSerie> serieList;
        public VirtualizingCollection<ReagentSerie> SerieList
        {
            get { return serieList; }
            private set { serieList = value; }
        }

        private ReagentSerie selectedSerie;
        public ReagentSerie SelectedSerie
        {
            get { return selectedSerie; }
            set { selectedSerie = value; }
        }

        #endregion

        #region Event

        public event Action<Methodic, ReagentSerie> OnSelected;

        #endregion

        #region Methods

        /// <summary>
        /// True when either selection is set, so a series alone or a methodic alone is enough.
        /// </summary>
        public bool CanConfirm()
        {
            return SelectedMethodic != null || SelectedSerie != null;
        }

        /// <summary>
        /// With cancel true, both selections are cleared first, so subscribers receive two nulls,
        /// and clearing the methodic also refreshes SerieList. The workspace closes whether or not
        /// anyone subscribed.
        /// </summary>
        public void Confirm(bool cancel)
        {
            if (OnSelected != null)
            {
                if (cancel)
                {
                    SelectedMethodic = null;
                    SelectedSerie = null;
                }

                OnSelected(SelectedMethodic, SelectedSerie);
            }

            CloseCommand.Execute(null);
        }

        #endregion
    }
}
