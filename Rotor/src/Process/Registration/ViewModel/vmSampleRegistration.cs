using System;
using DataAccess.Entities;
using Rotor.Process.Registration.View;
using Utilities.MVVM;

namespace Rotor.Process.Registration.ViewModel
{
    /// <summary>
    /// Registration of a new sample, or change of a sample's number and patient. The number is
    /// edited on a SampleWS copy, so cancelling leaves the sample as it was. Saving asks
    /// PreviewSampleSaved whether the number may be used, then hands the copy to SampleSaved; the
    /// list that opened the dialog decides when the sample is written (vmSampleList at once,
    /// vmSampleListWithCancel with its own save).
    /// </summary>
    public class vmSampleRegistration : MultiViewWorkspace<viewSampleRegistration>
    {
        /// <summary>
        /// Raised before saving; a handler sets Cancel (and Message) to refuse the number.
        /// </summary>
        public event Action<SampleWS, CancelMessageEventArgs> PreviewSampleSaved;

        /// <summary>
        /// Raised with the accepted copy; the handler writes it to the sample.
        /// </summary>
        public event Action<SampleWS> SampleSaved;

        /// <summary>
        /// Raised when saving was refused because another sample has the same number.
        /// </summary>
        public event Action SampleAlreadyExists;

        public vmSampleRegistration(Sample sample)
        {
            Sample = sample;
            SampleWS = new SampleWS(sample);
            patient = sample.Patient;
            DisplayName = sample.IsNew() ? Rotor.Properties.Resources.RegisterNewSampleText : Rotor.Properties.Resources.ChangeSampleDataText;
        }

        /// <summary>
        /// The sample registered or edited.
        /// </summary>
        public Sample Sample { get; private set; }

        /// <summary>
        /// The edited prefix, number and suffix.
        /// </summary>
        public SampleWS SampleWS { get; private set; }

        private Patient patient;

        /// <summary>
        /// The patient chosen for the sample; it is given to the sample on saving.
        /// </summary>
        public Patient Patient
        {
            get { return patient; }
            set { patient = value; }
        }

        /// <summary>
        /// For lists whose samples all belong to one patient: the patient is not chosen here.
        /// </summary>
        public void HidePatientInfo()
        {
            MainContent.EditPatientRow = false;
        }

        public bool OnSaveSampleCanExecute()
        {
            return !string.IsNullOrEmpty(SampleWS.Number);
        }

        /// <summary>
        /// A new sample is created now. When the handlers of SampleSaved have stored the sample, the
        /// sample lists are told to reload, and a new sample is announced as created.
        /// </summary>
        public void OnSaveSampleExecute()
        {
            var args = new CancelMessageEventArgs();
            if (PreviewSampleSaved != null)
                PreviewSampleSaved(SampleWS, args);
            if (args.Cancel)
            {
                if (args.Message == SampleCancelEditMessage.SameFullIdExists && SampleAlreadyExists != null)
                    SampleAlreadyExists();
                return;
            }

            var isNew = Sample.IsNew();
            if (isNew)
                SampleWS.CreatedOn = DateTime.Now;
            Sample.Patient = Patient;

            if (SampleSaved != null)
                SampleSaved(SampleWS);

            if (!Sample.IsNew())
            {
                App.EventsManager.RefreshSamples(this);
                if (isNew)
                    App.EventsManager.SampleCreated(this, Sample);
            }

            CloseCommand.Execute(null);
        }

        public void OnCancelSaveSampleExecute()
        {
            CloseCommand.Execute(null);
        }
    }
}
