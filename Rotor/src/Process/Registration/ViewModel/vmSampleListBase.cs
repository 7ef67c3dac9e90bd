/*
 * Base view model for a list of patient samples. From it the user creates or edits a sample on a
 * registration page, orders methodics for the selected samples through a popup, and deletes
 * samples or orders. Derived classes load the sample's methodics, supply each selected sample's
 * existing orders, and carry out order creation and deletion. The current sample drives
 * everything: setting SelectedSample updates SelectedSampleId, which the methodics provider's
 * filter reads, and then reloads the methodics. Before a new or edited sample is saved, its full
 * id (prefix, number, suffix) is checked against recent samples, and a duplicate cancels the save.
 */
namespace Rotor.Process.Registration.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using DataAccess.Entities;
    using DataAccess.Providers;
    using Rotor.CommonControls;
    using SubSonic.Query;
    using Utilities.MVVM;
    using ControlLibrary.Popups;

    public abstract partial class vmSampleListBase<TContentView, T> : MultiViewWorkspace<TContentView>, ISampleListViewModel where TContentView : FrameworkElement, new() where T : Sample_Patient, new()
    {
        /// <summary>
        /// The filter lambda captures this instance, so each query it runs uses the current
        /// SelectedSampleId, not the value it had when the provider was built.
        /// </summary>
        protected SampleMethodicsProvider sampleMethodicsprovider = null;

        /// <summary>
        /// -1 means no sample is selected. It is kept in step with SelectedSample by that
        /// property's setter.
        /// </summary>
        protected long SelectedSampleId = -1;

        protected T selectedSample;

        /// <summary>
        /// Last selected sample that reported an error. CanDoAnything keeps blocking actions while
        /// this sample is still in error, even after the selection moves to another sample.
        /// </summary>
        private T ErroredSample;

        private IList<T> samples;
        private IList<SampleMethodic> sampleMethodics;
        private ObservableCollection<SampleMethodic> selectedOrderMethodics;
        private ObservableCollection<T> selectedSamples;

        /// <summary>
        /// -1 means no row is selected. SampleActionCanExecute needs this to be 0 or more.
        /// </summary>
        private int selectedSampleIndex;

        /// <summary>
        /// Действия с образцом
        /// </summary>
        protected event Action<T> DoPrepareEditSample;
        /// <summary>
        /// Действия с регистрацией
        /// </summary>
        protected event Action<vmSampleRegistration> DoPrepareSampleRegistration;
        /// <summary>
        /// Действия с назначением методик
        /// </summary>
        protected event Action DoPrepareAddSampleOrder;

        protected vmSampleListBase()
        {
            // The stored bounds only matter when the getters compare them. Otherwise each getter
            // recomputes its value from today's date.
            SamplesShowFromDate = DateTime.Today.AddDays(-Properties.Settings.Default.OldSamplesIgnoreLastDays);
            SamplesShowToDate = DateTime.Today;
            SelectedOrderMethodics = new ObservableCollection<SampleMethodic>();
            SelectedSamples = new ObservableCollection<T>();
            SelectedSampleIndex = -1;
            sampleMethodicsprovider = new SampleMethodicsProvider() { SearchExpression = o => o.SampleId == SelectedSampleId };
        }

        protected DateTime samplesShowFromDate;
        public DateTime SamplesShowFromDate
        {
            get
            {
                // When the stored bounds are reversed, the range opens fully to
                // MinValue..MaxValue. Otherwise it is the last OldSamplesIgnoreLastDays days up to
                // today; a setting of 30 gives a From value 30 days before today.
                if (samplesShowFromDate > samplesShowToDate)
                    return DateTime.MinValue;
                else
                    return DateTime.Today.AddDays(-Properties.Settings.Default.OldSamplesIgnoreLastDays);
            }
            protected set { samplesShowFromDate = value; }
        }

        protected DateTime samplesShowToDate;
        public DateTime SamplesShowToDate
        {
            get
            {
                if (samplesShowFromDate > samplesShowToDate)
                    return DateTime.MaxValue;
                else
                    return DateTime.Today;
            }
            protected set { samplesShowToDate = value; }
        }

        /// <summary>
        /// Формирует новую страницу регистрации образца (диалог) и передает управление.
        /// По завершении диалога отобаражает максимально отличную от базовой страницу.
        /// </summary>
        public void AddSample()
        {
            // The new sample takes the global prefix and suffix from the id control, so only its
            // number has to be entered.
            DoEditSample(new T() { Prefix = SampleIdControl.GlobalPrefix, Suffix = SampleIdControl.GlobalSuffix });
        }

        /// <summary>
        /// Формирует новую страницу регистрации образца (диалог) и передает управление.
        /// По завершении диалога отобаражает максимально отличную от базовой страницу.
        /// </summary>
        public void EditSample()
        {
            DoEditSample(SelectedSample);
        }

        /// <summary>
        /// Формирует новую страницу регистрации образца (диалог) и передает управление.
        /// По завершении диалога отобаражает максимально отличную от базовой страницу.
        /// </summary>
        private void DoEditSample(T sample)
        {
            // Subscribers may adjust the sample before the registration page is built around it.
            if (DoPrepareEditSample != null)
            {
                DoPrepareEditSample(sample);
            }
            // configure sample registration page 
            var content = new vmSampleRegistration(sample);
            // The duplicate-id check is hooked before derived setup runs. The save handler is
            // hooked after it, so both are in place whatever the setup does.
            content.PreviewSampleSaved += sampleRegistration_PreviewSampleSaved;
            if (DoPrepareSampleRegistration != null)
            {
                DoPrepareSampleRegistration(content);
            }
            content.SampleSaved += sampleRegistration_SampleSaved;
            // For a new sample, the selected row is announced again when the main content comes
            // back. The handler removes itself, so it fires once per new sample.
            if (sample.IsNew())
            {
                MainContentRestored += contentRestoredOnNewSampleSaved;
            }
            ChangeContent(content);
        }

        protected virtual void sampleRegistration_SampleSaved(SampleWS sample)
        {
            // Reselects the saved entity in the list. IndexOf returns -1 if the entity is not in
            // Samples, which leaves no row selected.
            SelectedSampleIndex = Samples.IndexOf((T)sample.Entity);
        }

        private void contentRestoredOnNewSampleSaved()
        {
            MainContentRestored -= contentRestoredOnNewSampleSaved;
            OnPropertyChanged("SelectedSampleIndex");
        }


        protected abstract void DoRefreshSampleMethodics();

        public void RefreshSampleMethodics()
        {
            DoRefreshSampleMethodics();
            // The change is announced only after the derived class has reloaded the collection, so
            // bindings read the new data.
            OnPropertyChanged("SampleMethodics");
        }


        public bool SampleActionCanExecute()
        {
            // All three must hold: no sample stuck in error, a selected sample, and a valid row
            // index.
            return CanDoAnything()
                   && SelectedSample != null
                   && SelectedSampleIndex >= 0;
        }

        public bool OrderActionCanExecute()
        {
            return SampleActionCanExecute()
                   && SelectedOrderMethodics.Count > 0;
        }

        public IList<T> Samples
        {
            get { return samples; }
            protected set { samples = value; }
        }

        public IList<SampleMethodic> SampleMethodics
        {
            get { return sampleMethodics; }
            protected set
            {
                sampleMethodics = value;
            }
        }

        /// <summary>
        /// Биоматериалы
        /// </summary>
        public IEnumerable<Biomaterial> Biomaterials
        {
                        get
                        {
                            // With no selection the property is null. When the sample has no
                            // methodics, every biomaterial is offered.
                            if (SelectedSample == null)
                                return null;
                            if (SampleMethodics.Count == 0)
                                return Biomaterial.All().ToList();
                            // Otherwise only biomaterials linked through MethodicBiomaterial to
                            // one of the sample's methodics are returned.
                            return (new Select(new ROTOR_DB_dboDB().Provider)).From<Biomaterial>()
                                                 .InnerJoin<MethodicBiomaterial>(BiomaterialsTable.IdColumn,
                                                                                 MethodicBiomaterialsTable.IdBiomaterialColumn)
                                                 .Where(MethodicBiomaterialsTable.IdMethodicColumn).In(SampleMethodics.Select(o => o.MethodicId))
                                                 .ExecuteTypedList<Biomaterial>();
                        }
        }

        public ObservableCollection<SampleMethodic> SelectedOrderMethodics
        {
            get { return selectedOrderMethodics; }
            set
            {
                selectedOrderMethodics = value;
            }
        }

        public ObservableCollection<T> SelectedSamples
        {
            get { return selectedSamples; }
            set
            {
                selectedSamples = value;
            }
        }

        public int SelectedSampleIndex
        {
            get { return selectedSampleIndex; }
            set
            {
                selectedSampleIndex = value;
            }
        }

        public T SelectedSample
        {
            get { return selectedSample; }

            set
            {
                if (value != selectedSample)
                {
                    selectedSample = value;
                    // The id is set before the refresh, because the provider's filter reads it
                    // while reloading methodics.
                    SelectedSampleId = null == SelectedSample ? -1 : SelectedSample.Id;
                    RefreshSampleMethodics();
                }
            }
        }

        /// <summary>
        /// Передаем управление на страницу создания заказа на выполнение методик
        /// </summary>
        public void OrderMethodics()
        {
            // Derived classes can prepare, for example fill the selection, before the methodic
            // picker opens.
            if (DoPrepareAddSampleOrder != null)
                DoPrepareAddSampleOrder();
            
            // configure methodic selection page
            var content = new vmMethodicSelection();
            content.SelectionComplete += OrderMethodics_MethodicSelectionComplete;
            PopupDialog.Show(content);
        }

        private void OrderMethodics_MethodicSelectionComplete(ICollection<Methodic> _methodics)
        {
            List<SampleOrder> orders = new List<SampleOrder>();
            // Maps each selected sample to the methodics it already has. Methodics a sample
            // already has are skipped without notice.
            Dictionary<T, IList<SampleMethodic>> samples = GetSelectedSamplesMethodics();
            string unselected = string.Empty;
            foreach (var sample in samples)
            {
                foreach (var methodic in _methodics)
                {
                    if (!sample.Value.Any(o => o.MethodicId == methodic.Id))
                    {
                        // An order is created only if the methodic accepts the sample's
                        // biomaterial. For example, with two samples and one chosen methodic that
                        // only the first sample's biomaterial fits, one order is made and one
                        // line, such as prefix+number+suffix plus " - " and the methodic's short
                        // name, goes to the warning.
                        if (methodic.MethodicBiomaterials.Any(o => o.IdBiomaterial == sample.Key.IdBiomaterial))
                        {
                            orders.Add(new SampleOrder() { Sample = sample.Key, Methodic = methodic });
                        }
                        else
                        {
                            // Lines are joined with newlines, and there is no separator before the
                            // first line.
                            unselected = unselected + (String.IsNullOrEmpty(unselected) ? "" : Environment.NewLine) 
                                                    + sample.Key.Prefix + sample.Key.Number + sample.Key.Suffix + " - " + methodic.ShortName;
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(unselected))
            {
                string msg = Properties.Resources.AbortMethodicSelectionText + Environment.NewLine + unselected;
                System.Windows.MessageBox.Show(msg, ResourceLibrary.Resources.ResDictionaryText.WarningWord, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }

            // The popup closes and OrdersCreated runs even when there were warnings or the order
            // list is empty.
            PopupDialog.Close();

            OrdersCreated(orders);
        }

        protected abstract void SamplesDeleted();

        protected abstract void OrdersCreated(ICollection<SampleOrder> orders);

        public virtual bool SampleEditCommit()
        {
            // Returns false only when no sample is selected. Otherwise the commit goes through.
            if (this.SelectedSample == null)
                return false;

            if (this.SelectedSample.Patient != null)
            {
                // The patient's text is copied into the sample's own fields. With no patient,
                // these fields are set to empty strings.
                this.SelectedSample.PatientInfo = this.SelectedSample.Patient.Info;
                this.SelectedSample.PatientInfoEx = this.SelectedSample.Patient.AdditionalInfo;
                this.SelectedSample.PatientExtId = this.SelectedSample.Patient.ExternalId;
            }
            else
            {
                this.SelectedSample.PatientInfo = "";
                this.SelectedSample.PatientInfoEx = "";
                this.SelectedSample.PatientExtId = "";
            }
            // With no biomaterial, BiomaterialName keeps its previous value.
            if (this.SelectedSample.Biomaterial != null)
            {
                this.SelectedSample.BiomaterialName = this.SelectedSample.Biomaterial.Name;
            }

            return true;
        }

        public void SampleEditBegin()
        {
            // The existence check is hooked to validation before editing starts, once however
            // often the same sample is edited.
            this.SelectedSample.OnValidate -= CheckupExistence;
            this.SelectedSample.OnValidate += CheckupExistence;
            // A sample must be selected before this is called. CancelEdit in SampleEditCancel is
            // the matching call.
            this.SelectedSample.BeginEdit();
        }

        public void SampleEditCancel()
        {
            this.SelectedSample.CancelEdit();             
        }

        public bool CanDoAnything()
        {
            // Remembers the errored sample. The block lifts only when that same sample no longer
            // reports IsError.
            if (SelectedSampleIndex >= 0 && SelectedSample != null && SelectedSample.IsError)
                ErroredSample = SelectedSample;
            return ErroredSample == null || !ErroredSample.IsError;
        }

        protected void sampleRegistration_PreviewSampleSaved(SampleWS sample, CancelMessageEventArgs e)
        {
            // The existence check runs only when the full id differs from the stored entity.
            // Saving a sample without renumbering it skips the check.
            if (sample.Number != sample.Entity.Number ||
                sample.Prefix != sample.Entity.Prefix ||
                sample.Suffix != sample.Entity.Suffix)
            {
                // A sample with no creation date yet is checked as if created today.
                CheckupExistence(new SampleValidateInfo(sample.Prefix, sample.Number, sample.Suffix,
                                                        sample.CreatedOn.Equals(DateTime.MinValue) ? DateTime.Today : sample.CreatedOn,
                                                        sample.Id,
                                                        e));
            }
        }

        protected virtual void CheckupExistence(SampleValidateInfo e)
        {
            // A match is another sample (different Id) with the same full id, created from
            // OldSamplesIgnoreLastDays days before up to one day after the given date. With a
            // setting of 30 and a date D, the window is D-30 to D+1.
            var existedSample = Sample.Find(o => o.Id != e.Id
                                                 && o.Prefix == e.Prefix
                                                 && o.Number == e.Number
                                                 && o.Suffix == e.Suffix
                                                 && o.CreatedOn >= e.CreatedOn.AddDays(-Properties.Settings.Default.OldSamplesIgnoreLastDays)
                                                 && o.CreatedOn <= e.CreatedOn.AddDays(1)
                                           ).FirstOrDefault();
            e.Args.Cancel = existedSample != null;
            // The message is assigned whether or not a match was found. Only Cancel reflects the
            // result.
            e.Args.Message = SampleCancelEditMessage.SameFullIdExists;
        }

        public void DeleteOrder()
        {
            // The selected orders are passed before the selection is cleared. Both use the same
            // collection object, so clearing first would pass an empty set.
            DoDeleteOrders(SelectedOrderMethodics);
            SelectedOrderMethodics.Clear();
        }

        public void DeleteSamples()
        {
            DoDeleteSamples();
        }

        protected abstract void DoDeleteOrders(ICollection<SampleMethodic> orders);

        /// <summary>
        /// Each key is a selected sample, and its value is the methodics already ordered for it.
        /// The methodic-selection handler uses these to skip repeats.
        /// </summary>
        protected abstract Dictionary<T, IList<SampleMethodic>> GetSelectedSamplesMethodics();
    }
}
