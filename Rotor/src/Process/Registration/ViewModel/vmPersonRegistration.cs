/*
 * Edits one patient together with that patient's samples. The constructor wraps the patient in a
 * PatientWS and loads the patient's samples created within the show-date range into Samples. It
 * also hooks the base class events: edit preparation links a sample to the patient, registration
 * hides patient info, and OnSave links new samples. Save stores the patient first, then runs the
 * base SaveSamples, then raises PersonSaved. The OnRefreshPatientSamples subscription made in the
 * constructor is removed in OnDispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using DataAccess.Entities;
using Rotor.Process.Registration.View;
using Rotor.Interoperability;
using Rotor.Properties;
using ControlLibrary.DataGridExtensions.DataGridFilters.Filters.DateTimeFilter;
using System.Windows;
using Utilities.MVVM;

namespace Rotor.Process.Registration.ViewModel
{
    public class vmPersonRegistration : vmSampleListWithCancel<viewPersonRegistration, Sample_Patient>
    {
        #region Поля
        /// <summary>
        /// Raised at the end of Save with the stored patient entity.
        /// </summary>
        public event Action<Patient> PersonSaved;

        /// <summary>
        /// Raised by FindedSample when no list position could be found for the given sample.
        /// </summary>
        public event Action SampleAlreadyExistsAction;

        /// <summary>
        /// Range last chosen through RefreshSamples(filter). It is reused when the events manager
        /// asks to refresh this patient's samples.
        /// </summary>
        DateTime fromDate;

        DateTime toDate;

        PatientWS editingPatient;
        #endregion

        #region Свойства

        public PatientWS EditingPatient
        {
            get { return editingPatient; }
            set { editingPatient = value; }
        }

        public Func<Sample, bool> SampleSearchExpression { get; private set; }

        #endregion

        #region Конструктор
        /// <summary>
        /// Registration of a new person.
        /// </summary>
        public vmPersonRegistration()
            : this(new Patient())
        {
        }

        public vmPersonRegistration(Patient person)
        {
            App.EventsManager.OnRefreshPatientSamples += EventsManager_OnRefreshSamples;

            // An empty handler means PersonSaved can be invoked in Save without a null check.
            PersonSaved += delegate { };

            EditingPatient = new PatientWS(person);
            DisplayName = person.IsNew() ? Resources.RegisterNewPersonText : Resources.ChangePersonDataText;
            // One day is added to the upper bound so samples from the whole last day pass. If the
            // to-date is midnight of day D, the bound is midnight of D+1, so a sample created at
            // 15:00 on D is included.
            SampleSearchExpression = (o) => o.CreatedOn >= SamplesShowFromDate && o.CreatedOn <= SamplesShowToDate.AddDays(1.0);
            var items = Sample_Patient.Find(o => o.IdPatient == EditingPatient.Id).Where(o => o.CreatedOn >= SamplesShowFromDate && o.CreatedOn <= SamplesShowToDate.AddDays(1.0));
            foreach (var item in items)
            {
                Samples.Add(item);
            }

            // prepareEditSample takes a Sample, which the Action<Sample_Patient> accepts because
            // Sample_Patient derives from Sample.
            DoPrepareEditSample += new Action<Sample_Patient>(prepareEditSample);

            DoPrepareSampleRegistration += o => o.HidePatientInfo();

            OnSave += new Action<Sample_Patient>(vmPersonRegistration_OnSave);
        }

        /// <summary>
        /// Reacts only when the event carries this view model's patient, compared with ==.
        /// </summary>
        void EventsManager_OnRefreshSamples(object sender, DataEventArgs<Patient> e)
        {
            if (e.Data == EditingPatient.Entity)
                RefreshSamples(fromDate, toDate);
        }

        /// <summary>
        /// With the filter disabled, or a bound left empty, the range stays open on that side.
        /// </summary>
        public void RefreshSamples(DateTimeFilterViewModel filter)
        {
            fromDate = DateTime.MinValue;
            // One day short of MaxValue, because RefreshSamples adds a day to the upper bound and
            // AddDays would throw past MaxValue.
            toDate = DateTime.MaxValue.AddDays(-1);

            if (filter.IsEnabled)
            {
                if (filter.MinValue != null)
                    fromDate = filter.MinValue.Value;

                if (filter.MaxValue != null)
                    toDate = filter.MaxValue.Value;
            }

            RefreshSamples(fromDate, toDate);
        }

        /// <summary>
        /// Only adds to Samples; nothing already listed is removed. Unsaved samples are never
        /// compared, so they stay as they are.
        /// </summary>
        public void RefreshSamples(DateTime from, DateTime to)
        {
            var items = Sample_Patient.Find(o => o.IdPatient == EditingPatient.Id).Where(o => o.CreatedOn >= from && o.CreatedOn <= to.AddDays(1.0));

            List<Sample_Patient> locals = new List<Sample_Patient>();
            foreach (var s in Samples)
            {
                if (!s.IsNew())
                    locals.Add(s);
            }

            foreach (var s in items)
            {
                // Skips samples already listed in their saved form, judged by the entity's
                // equality.
                if (!locals.Contains(s))
                    Samples.Add(s);
            }
        }

        /// <summary>
        /// SaveSamples calls this before each sample.Save, so a new sample is linked to the patient
        /// before it is stored.
        /// </summary>
        void vmPersonRegistration_OnSave(Sample_Patient sample)
        {
            if (sample.IsNew())
                sample.Patient = EditingPatient.Entity;
        }
        #endregion

        public DateTime MaxDate
        {
            get
            {
                return DateTime.Today;
            }
        }

        #region Методы

        /// <summary>
        /// Needs a patient with at least one of Info, AdditionalInfo or ExternalId filled in, plus
        /// the base CanDoAnything check.
        /// </summary>
        public bool CanSaveExecute()
        {
            return (EditingPatient != null) &&
                (!(String.IsNullOrEmpty(EditingPatient.Info) && String.IsNullOrEmpty(EditingPatient.AdditionalInfo) && String.IsNullOrEmpty(EditingPatient.ExternalId))) &&
                CanDoAnything();
        }

        public void Cancel()
        {
            CloseCommand.Execute(null);
        }

        public void Save()
        {           
            // The patient is stored before the samples so that new samples link to a stored
            // entity. SaveSamples also executes CloseCommand before PersonSaved is raised.
            EditingPatient.Update();
            App.EventsManager.RefreshPersons(this);

            SaveSamples();

            PersonSaved(EditingPatient.Entity);
        }

        /// <summary>
        /// For an unsaved sample, a copy carrying its prefix, number, suffix and CreatedOn is
        /// matched by FullId against unsaved list items. The match is selected, or else the copy is
        /// appended with a temporary Id. For a saved sample, a probe holding only its Id is looked
        /// up with IndexOf.
        /// </summary>
        public Sample FindedSample
        {
            set
            {
                if (value != null)
                {
                    Sample_Patient newpatientsample;
                    if (value.IsNew())
                    {
                        newpatientsample = new Sample_Patient()
                        {
                            Prefix = value.Prefix,
                            Number = value.Number,
                            Suffix = value.Suffix,
                            CreatedOn = value.CreatedOn
                        };
                        newpatientsample.BiomaterialName = newpatientsample.Biomaterial?.Name;
                        int i = -1;
                        // Reset so the check after the loop tells whether a matching unsaved item
                        // was found.
                        SelectedSampleIndex = -1;
                        foreach (var item in Samples)
                        {
                            i++;
                            if (item.IsNew() && item.FullId.Equals(newpatientsample.FullId))
                            {
                                newpatientsample = item;
                                SelectedSampleIndex = i;
                                break;
                            }
                        }

                        if (SelectedSampleIndex < 0)
                        {
                            // Temporary Ids count down from -1 (-1, -2, ...), so added samples
                            // never share an Id with one another.
                            newpatientsample.Id = nextSampleId--;
                            Samples.Add(newpatientsample);
                            SelectedSampleIndex = Samples.IndexOf(newpatientsample);
                        }
                    }
                    else
                    {
                        newpatientsample = new Sample_Patient()
                        {
                            Id = value.Id
                        };

                        SelectedSampleIndex = Samples.IndexOf(newpatientsample);
                    }

                    // A position of zero or more is announced to the view; otherwise
                    // SampleAlreadyExistsAction is raised, if subscribed.
                    if (SelectedSampleIndex >= 0)
                        OnPropertyChanged("SelectedSampleIndex");
                    else
                    {
                        if (SampleAlreadyExistsAction != null)
                        {
                            SampleAlreadyExistsAction();
                        }
                    }
                }
            }
        }

        protected void prepareEditSample(Sample sample)
        {
            sample.Patient = EditingPatient.Entity;
        }
        #endregion

        protected override void OnDispose()
        {
            base.OnDispose();

            // Removes the handler so the events manager stops calling into this view model.
            App.EventsManager.OnRefreshPatientSamples -= EventsManager_OnRefreshSamples;
        }
    }
}
