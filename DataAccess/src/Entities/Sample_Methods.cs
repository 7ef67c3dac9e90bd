using System;

namespace DataAccess.Entities;

public partial class Sample {
    /// <summary>
    /// Raised by Validate. A handler checks the values it is given and sets Args.Cancel (and
    /// Args.Message) to reject them, e.g. the duplicate check of vmSampleListBase.CheckupExistence.
    /// </summary>
    public event Action<SampleValidateInfo> OnValidate;

    bool isError;

    /// <summary>
    /// True after a Validate that a handler cancelled; cleared by the next passing Validate or by
    /// CancelEdit.
    /// </summary>
    public bool IsError {
        get { return isError; }
        private set {
            if (isError != value) {
                isError = value;
                OnPropertyChanged("IsError");
            }
        }
    }

    /// <summary>
    /// Passes the current prefix, number, suffix, creation date and Id to every OnValidate handler
    /// and takes IsError from the cancel flag they leave. With no handler the sample is valid.
    /// </summary>
    public void Validate() {
        var args = new CancelMessageEventArgs();
        // A sample not yet saved has no creation date; it is checked as created today, as the
        // registration dialog's check does (vmSampleListBase.sampleRegistration_PreviewSampleSaved).
        var createdOn = CreatedOn.Equals(DateTime.MinValue) ? DateTime.Today : CreatedOn;
        var handler = OnValidate;
        if (handler != null)
            handler(new SampleValidateInfo(Prefix, Number, Suffix, createdOn, Id, args));
        IsError = args.Cancel;
    }

    /// <summary>
    /// Values kept by BeginEdit; null while no edit is open.
    /// </summary>
    EditedValues editBackup;

    sealed class EditedValues {
        public string Prefix;
        public string Number;
        public string Suffix;
        public long? IdPatient;
        public Patient Patient;
        public long IdBiomaterial;
        public Biomaterial Biomaterial;
        public string AdditionalInfo;
        public string SenderInfo;
        public string SenderOrganization;
        public DateTime SamplingDate;
    }

    /// <summary>
    /// Keeps the editable column values (and the loaded patient and biomaterial) so that
    /// CancelEdit can put them back. Every call takes a fresh copy, since an accepted edit is not
    /// closed by any call; an edit that Validate refused keeps its copy until CancelEdit.
    /// </summary>
    public virtual void BeginEdit() {
        if (IsError && editBackup != null)
            return;
        editBackup = new EditedValues {
            Prefix = Prefix,
            Number = Number,
            Suffix = Suffix,
            IdPatient = IdPatient,
            Patient = _Patient,
            IdBiomaterial = IdBiomaterial,
            Biomaterial = _Biomaterial,
            AdditionalInfo = AdditionalInfo,
            SenderInfo = SenderInfo,
            SenderOrganization = SenderOrganization,
            SamplingDate = SamplingDate
        };
    }

    /// <summary>
    /// Restores the values kept by the last BeginEdit and clears IsError, since the rejected values
    /// are gone. Without an open edit nothing changes.
    /// </summary>
    public virtual void CancelEdit() {
        var backup = editBackup;
        if (backup == null)
            return;
        editBackup = null;

        Prefix = backup.Prefix;
        Number = backup.Number;
        Suffix = backup.Suffix;
        // The Id columns are restored first and the cached parents after them, so each parent
        // matches its Id again.
        IdPatient = backup.IdPatient;
        _Patient = backup.Patient;
        IdBiomaterial = backup.IdBiomaterial;
        _Biomaterial = backup.Biomaterial;
        AdditionalInfo = backup.AdditionalInfo;
        SenderInfo = backup.SenderInfo;
        SenderOrganization = backup.SenderOrganization;
        SamplingDate = backup.SamplingDate;
        IsError = false;
    }
}
