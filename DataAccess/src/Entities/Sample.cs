/*
 * Maps one row of the Samples table to an active-record object. Each column has a private field,
 * and its property setter passes that field by reference to the base class Set. The Patient and
 * Biomaterial properties resolve the two foreign keys into related rows through Parent.
 * SampleOrders returns the orders whose IdSample equals this row's Id.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the Samples table.
/// </summary>
public partial class Sample : ActiveRecord<Sample>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    string _Prefix;
    public string Prefix { get => _Prefix; set => Set(ref _Prefix, value); }
    string _Number;
    public string Number { get => _Number; set => Set(ref _Number, value); }
    string _Suffix;
    public string Suffix { get => _Suffix; set => Set(ref _Suffix, value); }
    /// <summary>
    /// Nullable, matching the IsNullable flag on IdPatient in SamplesTable, so a sample may carry
    /// no patient key.
    /// </summary>
    long? _IdPatient;
    public long? IdPatient { get => _IdPatient; set => Set(ref _IdPatient, value); }
    long _IdBiomaterial;
    public long IdBiomaterial { get => _IdBiomaterial; set => Set(ref _IdBiomaterial, value); }
    string _AdditionalInfo;
    public string AdditionalInfo { get => _AdditionalInfo; set => Set(ref _AdditionalInfo, value); }
    string _SenderInfo;
    public string SenderInfo { get => _SenderInfo; set => Set(ref _SenderInfo, value); }
    string _SenderOrganization;
    public string SenderOrganization { get => _SenderOrganization; set => Set(ref _SenderOrganization, value); }
    DateTime _SamplingDate;
    public DateTime SamplingDate { get => _SamplingDate; set => Set(ref _SamplingDate, value); }
    DateTime _CreatedOn;
    public DateTime CreatedOn { get => _CreatedOn; set => Set(ref _CreatedOn, value); }
    DateTime _ModifiedOn;
    public DateTime ModifiedOn { get => _ModifiedOn; set => Set(ref _ModifiedOn, value); }
    string _CreatedBy;
    public string CreatedBy { get => _CreatedBy; set => Set(ref _CreatedBy, value); }
    string _ModifiedBy;
    public string ModifiedBy { get => _ModifiedBy; set => Set(ref _ModifiedBy, value); }
    Patient _Patient;
    /// <summary>
    /// The getter hands Parent the cache field by reference along with the current key. The setter
    /// stores the row and copies its Id: assigning a patient with Id 7 sets IdPatient to 7, and
    /// assigning null sets IdPatient to null through the conditional access.
    /// </summary>
    public Patient Patient { get => Parent(ref _Patient, IdPatient); set => IdPatient = (_Patient = value)?.Id; }
    Biomaterial _Biomaterial;
    /// <summary>
    /// Unlike Patient, this setter reads .Id without a null check, because IdBiomaterial is not
    /// nullable, so a row must be given.
    /// </summary>
    public Biomaterial Biomaterial { get => Parent(ref _Biomaterial, IdBiomaterial); set => IdBiomaterial = (_Biomaterial = value).Id; }
    /// <summary>
    /// Built again from the predicate on every read and compared against this row's Id.
    /// </summary>
    public IQueryable<SampleOrder> SampleOrders => Children<SampleOrder>(o => o.IdSample == Id);
}
