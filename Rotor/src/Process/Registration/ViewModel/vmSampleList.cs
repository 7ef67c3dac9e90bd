/*
 * Lists registered samples with their patients, filtered by creation date and, optionally, by
 * ordered methodics. A single ItemsProvider holds the date expression, and its OnQueryConstructed
 * hook adds the methodic sub-select when that filter is on. Events from App.EventsManager reload
 * the lists or select a newly created sample. A filter applied in MainContent removes the date
 * range. Overrides of base hooks save new orders, delete orders and commit sample edits, and
 * OnDispose detaches the EventsManager handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using ControlLibrary.Popups;
using DataAccess.Entities;
using DataAccess.Providers;

using Rotor.Interoperability;
using Rotor.Process.Registration.View;
using Utilities.DataVirtualization;
using Utilities.MVVM;


namespace Rotor.Process.Registration.ViewModel
{
    internal class vmSampleList : vmSampleListBase<viewSampleList, Sample_Patient>
    {
        #region Fields
        /// <summary>
        /// Kept as a field so the filter hook, the MainContent filter handler and PrintSamples all
        /// work on the same query.
        /// </summary>
        readonly ItemsProvider<Sample_Patient> provider;

        #endregion // Fields

        #region Constructors
        public vmSampleList()
            : base()
        {
            DisplayName = Rotor.Properties.Resources.SamplesText;

            App.EventsManager.OnRefreshSamples += EventsManager_RefreshSamples;
            App.EventsManager.OnSampleCreated += EventsManager_OnSampleCreated;
            MainContent.SamplesFilterApplied += MainContent_SamplesFilterApplied;

            provider = new ItemsProvider<Sample_Patient>();
            provider.OnQueryConstructed += provider_OnQueryConstructed;

            // Stretches the to-date to the last millisecond of its day, so midnight becomes
            // 23:59:59.999 and samples from that whole day are included. The lambda reads both
            // bounds each time it is evaluated.
            provider.SearchExpression = o => o.CreatedOn >= SamplesShowFromDate && o.CreatedOn <= SamplesShowToDate.AddHours(23).AddMinutes(59).AddSeconds(59).AddMilliseconds(999);
                            
            // The provider is passed with the number 30 to the virtualizing collection.
            Samples = new VirtualizingCollection<Sample_Patient>(provider, 30);
            SampleMethodics = new VirtualizingCollection<SampleMethodic>(sampleMethodicsprovider);
            
            // Set once at construction and not updated afterwards.
            MaxDate = DateTime.Today;

            // Unlike the provider's 23:59:59.999 bound, this upper bound is the next midnight and
            // is inclusive. For a to-date of the 10th, the provider stops at 10th 23:59:59.999,
            // while this expression also accepts a sample created exactly at 11th 00:00.
            SampleSearchExpression = o => o.CreatedOn >= SamplesShowFromDate && o.CreatedOn <= SamplesShowToDate.AddDays(1);
        }

        private void EventsManager_OnSampleCreated(object sender, DataEventArgs<Sample> e)
        {
            if (e.Data == null)
                return;

            // When the event data is not already a Sample_Patient, a new one carrying only its Id
            // is passed to IndexOf.
            var sample = e.Data as Sample_Patient ?? new Sample_Patient { Id = e.Data.Id };

            // A negative index is still stored, but it is announced only when the sample was
            // found.
            SelectedSampleIndex = Samples.IndexOf(sample);
            if (SelectedSampleIndex >= 0)
                this.OnPropertyChanged("SelectedSampleIndex");
        }

        private void EventsManager_RefreshSamples(object sender, EventArgs e)
        {
            // Reloads both the sample list and the methodics of the samples.
            RefreshSamples();
            RefreshSampleMethodics();
        }

        private void MainContent_SamplesFilterApplied()
        {
            // Once a filter is applied from the main content, the date range is dropped from the
            // provider and the list is read again, so the grid's own filter decides what is shown.
            provider.SearchExpression = null;
            RefreshSamples();
        }
        #endregion // Constructors


        /// <summary>
        /// The search expression that is applied on samples list.
        /// </summary>
        public Func<Sample, bool> SampleSearchExpression { get; private set; }

        #region Public Interface



        /// <summary>
        /// Invoked by SampleRegistration view model when sample is saved onto db.
        /// </summary>
        /// <param name="sample">Saved sample.</param>
        protected override void sampleRegistration_SampleSaved(SampleWS sample)
        {
            // refresh sample entity
            sample.Update();

            base.sampleRegistration_SampleSaved(sample);
        }

        /// <summary>
        /// Has only a setter, and a null value does nothing. A new sample is saved first so it
        /// exists in the database. The list then reloads, and the sample is looked up by its Id.
        /// </summary>
        public virtual Sample FindedSample
        {
            set
            {
                if (value != null)
                {
                    if (value.IsNew())
                        value.Save();

                    RefreshSamples();
                    // find sample
                    SelectedSampleIndex = Samples.IndexOf(new Sample_Patient { Id = value.Id });

                    if (SelectedSampleIndex >= 0)
                        this.OnPropertyChanged("SelectedSampleIndex");
                }
            }

        }

        public DateTime MaxDate { get; set; }

        public void RefreshSamples()
        {
            Samples.Refresh();
            // Besides reloading, raises a change for Samples itself so bindings to the collection
            // reread it.
            OnPropertyChanged("Samples");
        }

        protected override void DoRefreshSampleMethodics()
        {
            SampleMethodics.Refresh();
        }

        protected override void SamplesDeleted()
        {
            // notify about changes in list
            App.EventsManager.RefreshSamples(this);
        }

        /// <summary>
        /// One provider is reused, and its SearchExpression is replaced for each sample. FetchAll
        /// runs at once, so each fetch uses the current sample's expression. Dictionary.Add throws
        /// if the same sample appears twice in SelectedSamples.
        /// </summary>
        protected override Dictionary<Sample_Patient, IList<SampleMethodic>> GetSelectedSamplesMethodics()
        {
            var methodicsprovider = new SampleMethodicsProvider();
            var samplesMethodics = new Dictionary<Sample_Patient, IList<SampleMethodic>>();

            foreach (var sample in SelectedSamples)
            {
                methodicsprovider.SearchExpression = o => o.SampleId == sample.Id;
                samplesMethodics.Add(sample, methodicsprovider.FetchAll());

            }

            return samplesMethodics;
        }

        #region Workspace Commands

        /// <summary>
        /// Each order is saved on its own, then the methodics list reloads once.
        /// </summary>
        protected override void OrdersCreated(ICollection<SampleOrder> orders)
        {
            foreach (var order in orders)
            {
                order.Save();
            }

            RefreshSampleMethodics();
        }

        protected override void DoDeleteOrders(ICollection<SampleMethodic> orders)
        {
            var sampleMethodics = new List<SampleMethodic>();
            sampleMethodics.AddRange(orders);

            // Reads all SampleOrder rows and keeps those whose Id equals a given methodic's Id.
            // Methodics with Ids 4 and 7 delete the orders with Ids 4 and 7.
            var ords = sampleMethodics.Join(
                SampleOrder.All(),
                td => td.Id,
                so => so.Id,
                (td, so) => so);

            foreach (var o in ords)
                o.Delete();


            RefreshSampleMethodics();
        }

        /// <summary>
        /// Returns true only when the base commit succeeds and validation finds no error. The
        /// patient's sample list is notified only when a patient is linked.
        /// </summary>
        public override bool SampleEditCommit()
        {
            if (base.SampleEditCommit())
            {
                SelectedSample.Validate();
                if (SelectedSample.IsError)
                    return false;
                SelectedSample.Save();
                if (SelectedSample.Patient != null) App.EventsManager.RefreshPatientSamples(this, SelectedSample.Patient);
                return true;
            }
            return false;
        }

        #endregion // Workspace Commands

        public void SaveSample()
        {
            SelectedSample.Save();
			// Writes the patient's ExternalId to debug output, or an empty line when no patient is
			// linked.
			System.Diagnostics.Debug.WriteLine($"{SelectedSample.Patient?.ExternalId}");
        }

        #region Filter

        private bool isMethodicFilterEnabled;

        /// <summary>
        /// The setter raises no change, so callers such as ToggleFilterByMethodic and
        /// order_SelectionComplete announce it themselves.
        /// </summary>
        public bool IsMethodicFilterEnabled
        {
            get { return isMethodicFilterEnabled; }
            set { isMethodicFilterEnabled = value; }
        }

        public void ToggleFilterByMethodic()
        {
            // When enabled, the list does not reload here. It reloads only after the methodic
            // picker reports a choice to order_SelectionComplete.
            if (IsMethodicFilterEnabled)
            {
                var order = new vmMethodicSelection();
                order.ActivateFilterStyle();
                order.SelectionComplete += order_SelectionComplete;
                PopupDialog.Show(order);
            }
            else
            {
                // When disabled, the hook skips the methodic clause, so this reload shows the list
                // without it.
                OnPropertyChanged<vmSampleList>(o => o.IsMethodicFilterEnabled);
                RefreshSamples();
            }

        }

        #endregion

        #region Print

        public void PrintSamples()
        {
            // The report receives the provider's current query, so it reflects the same date range
            // and methodic filter as the screen.
            var report = new vmSamplesReport(provider.GetQuery());
            PopupDialog.Show(report);
        }

        #endregion

        #endregion // Public Interface

        #region Private Helpers

        void provider_OnQueryConstructed(SubSonic.Query.SqlQuery query)
        {
            // The samples are restricted to those having an order for one of the chosen methodics,
            // but only when the flag is set and at least one id was chosen. A sub-select, not a join,
            // so a sample ordered for several of them is listed once.
            if (IsMethodicFilterEnabled
                && methodicIds.Count > 0)
                query.And(Sample_PatientTable.IdColumnQualifiedName).In(
                    new SubSonic.Query.Select(new ROTOR_DB_dboDB().Provider, SampleOrdersTable.IdSampleColumnQualifiedName)
                        .From<SampleOrder>()
                        .Where(SampleOrdersTable.IdMethodicColumnQualifiedName).In(methodicIds));
        }

        readonly List<long> methodicIds = new List<long>();
        /// <summary>
        /// Replaces the chosen ids with the new choice. An empty choice turns the flag off and
        /// skips the reload. The popup closes in both cases.
        /// </summary>
        void order_SelectionComplete(ICollection<Methodic> _methodics)
        {
            methodicIds.Clear();
            foreach (var m in _methodics)
            {
                methodicIds.Add(m.Id);
            }
            IsMethodicFilterEnabled = (methodicIds.Count > 0);
            OnPropertyChanged<vmSampleList>(o => o.IsMethodicFilterEnabled);

            if (IsMethodicFilterEnabled)
            {
                RefreshSamples();
            }

            PopupDialog.Close();
        }

        /// <summary>
        /// Removes the two EventsManager handlers attached in the constructor.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();

            App.EventsManager.OnRefreshSamples -= EventsManager_RefreshSamples;
            App.EventsManager.OnSampleCreated -= EventsManager_OnSampleCreated;
        }
        #endregion // Private Helpers

    }
}
