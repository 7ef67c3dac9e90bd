/*
 * Holds one ArchivedSamples row: a sample identified by Prefix, Number and Suffix strings, with
 * sender details, a sampling date and links to a patient and a biomaterial. Reads return the field
 * and writes go through Set.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the ArchivedSamples table.
/// </summary>
public partial class ArchivedSample : ActiveRecord<ArchivedSample>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    string _Prefix;
    public string Prefix { get => _Prefix; set => Set(ref _Prefix, value); }
    /// <summary>
    /// Number is a string like Prefix and Suffix, so leading zeros or letters are kept as entered.
    /// </summary>
    string _Number;
    public string Number { get => _Number; set => Set(ref _Number, value); }
    string _Suffix;
    public string Suffix { get => _Suffix; set => Set(ref _Suffix, value); }
    /// <summary>
    /// IdPatient is long? and may be null. IdBiomaterial is a required long that stays 0 until
    /// assigned.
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
    /// <summary>
    /// SamplingDate is a non-nullable DateTime, so an unset value is DateTime.MinValue.
    /// </summary>
    DateTime _SamplingDate;
    public DateTime SamplingDate { get => _SamplingDate; set => Set(ref _SamplingDate, value); }
}
