/*
 * Holds one Patients row: descriptive text, an external identifier, sex as an int, an optional
 * birthday and audit fields. The patient's samples are reached through the Samples query.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the Patients table.
/// </summary>
public partial class Patient : ActiveRecord<Patient>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    string _Info;
    public string Info { get => _Info; set => Set(ref _Info, value); }
    string _AdditionalInfo;
    public string AdditionalInfo { get => _AdditionalInfo; set => Set(ref _AdditionalInfo, value); }
    string _ExternalId;
    public string ExternalId { get => _ExternalId; set => Set(ref _ExternalId, value); }
    int _Sex;
    public int Sex { get => _Sex; set => Set(ref _Sex, value); }
    /// <summary>
    /// Birthday is nullable, so a patient can be stored without one. The audit timestamps are not
    /// nullable.
    /// </summary>
    DateTime? _Birthday;
    public DateTime? Birthday { get => _Birthday; set => Set(ref _Birthday, value); }
    DateTime _CreatedOn;
    public DateTime CreatedOn { get => _CreatedOn; set => Set(ref _CreatedOn, value); }
    DateTime _ModifiedOn;
    public DateTime ModifiedOn { get => _ModifiedOn; set => Set(ref _ModifiedOn, value); }
    string _CreatedBy;
    public string CreatedBy { get => _CreatedBy; set => Set(ref _CreatedBy, value); }
    string _ModifiedBy;
    public string ModifiedBy { get => _ModifiedBy; set => Set(ref _ModifiedBy, value); }
    /// <summary>
    /// Samples runs Children filtered on IdPatient equal to this record's Id, and builds a new
    /// query on each access.
    /// </summary>
    public IQueryable<Sample> Samples => Children<Sample>(o => o.IdPatient == Id);
}
