/*
 * Maps one row of the ResultList view, which carries a sample result together with columns about
 * its sample, biomaterial, patient, methodic, methodic group and reagent series in one flat
 * record. Unlike the table entities it does not implement IBasicRecord and has no audit columns,
 * parent properties or child queries. Each column is a private field behind a property that writes
 * through Set. Property names are prefixed by their source (Sample, Patient, Methodic and so on),
 * which keeps same-named columns such as Name or Id apart.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the ResultList view.
/// </summary>
public partial class ResultList : ActiveRecord<ResultList> {
    /// <summary>
    /// SampleId and the other id columns here are non-nullable long, matching their Int64
    /// declaration in ResultListTable, and none is marked as a key.
    /// </summary>
    long _SampleId;
    public long SampleId { get => _SampleId; set => Set(ref _SampleId, value); }
    string _SamplePrefix;
    public string SamplePrefix { get => _SamplePrefix; set => Set(ref _SamplePrefix, value); }
    string _SampleNumber;
    public string SampleNumber { get => _SampleNumber; set => Set(ref _SampleNumber, value); }
    string _SampleSuffix;
    public string SampleSuffix { get => _SampleSuffix; set => Set(ref _SampleSuffix, value); }
    string _SampleAdditionalInfo;
    public string SampleAdditionalInfo { get => _SampleAdditionalInfo; set => Set(ref _SampleAdditionalInfo, value); }
    string _SampleSenderInfo;
    public string SampleSenderInfo { get => _SampleSenderInfo; set => Set(ref _SampleSenderInfo, value); }
    string _SampleSenderOrganization;
    public string SampleSenderOrganization { get => _SampleSenderOrganization; set => Set(ref _SampleSenderOrganization, value); }
    DateTime _SampleSamplingDate;
    public DateTime SampleSamplingDate { get => _SampleSamplingDate; set => Set(ref _SampleSamplingDate, value); }
    DateTime _SampleRegisterDate;
    public DateTime SampleRegisterDate { get => _SampleRegisterDate; set => Set(ref _SampleRegisterDate, value); }
    long _BiomaterialId;
    public long BiomaterialId { get => _BiomaterialId; set => Set(ref _BiomaterialId, value); }
    string _BiomaterialName;
    public string BiomaterialName { get => _BiomaterialName; set => Set(ref _BiomaterialName, value); }
    /// <summary>
    /// The patient columns are the only nullable value types here (PatientId, PatientSex,
    /// PatientBirthday), so a row may carry no patient; check PatientId.HasValue before using them.
    /// </summary>
    long? _PatientId;
    public long? PatientId { get => _PatientId; set => Set(ref _PatientId, value); }
    string _PatientInfo;
    public string PatientInfo { get => _PatientInfo; set => Set(ref _PatientInfo, value); }
    string _PatientAdditionalInfo;
    public string PatientAdditionalInfo { get => _PatientAdditionalInfo; set => Set(ref _PatientAdditionalInfo, value); }
    string _PatientExternalId;
    public string PatientExternalId { get => _PatientExternalId; set => Set(ref _PatientExternalId, value); }
    int? _PatientSex;
    public int? PatientSex { get => _PatientSex; set => Set(ref _PatientSex, value); }
    DateTime? _PatientBirthday;
    public DateTime? PatientBirthday { get => _PatientBirthday; set => Set(ref _PatientBirthday, value); }
    long _MethodicId;
    public long MethodicId { get => _MethodicId; set => Set(ref _MethodicId, value); }
    string _MethodicName;
    public string MethodicName { get => _MethodicName; set => Set(ref _MethodicName, value); }
    string _MethodicShortName;
    public string MethodicShortName { get => _MethodicShortName; set => Set(ref _MethodicShortName, value); }
    string _MethodicDescription;
    public string MethodicDescription { get => _MethodicDescription; set => Set(ref _MethodicDescription, value); }
    string _MethodicCode;
    public string MethodicCode { get => _MethodicCode; set => Set(ref _MethodicCode, value); }
    long _MethodicGroupId;
    public long MethodicGroupId { get => _MethodicGroupId; set => Set(ref _MethodicGroupId, value); }
    string _MethodicGroupName;
    public string MethodicGroupName { get => _MethodicGroupName; set => Set(ref _MethodicGroupName, value); }
    /// <summary>
    /// Keep these two names in step with the column names registered in ResultListTable.
    /// </summary>
    long _MethodicCompatibilitieId;
    public long MethodicCompatibilitieId { get => _MethodicCompatibilitieId; set => Set(ref _MethodicCompatibilitieId, value); }
    string _MethodicCompatibilitieName;
    public string MethodicCompatibilitieName { get => _MethodicCompatibilitieName; set => Set(ref _MethodicCompatibilitieName, value); }
    /// <summary>
    /// The reagent series is held as text, not as an id, so there is no link to a ReagentSerie row
    /// here.
    /// </summary>
    string _ReagentSerie;
    public string ReagentSerie { get => _ReagentSerie; set => Set(ref _ReagentSerie, value); }
    long _SampleResultId;
    public long SampleResultId { get => _SampleResultId; set => Set(ref _SampleResultId, value); }
    /// <summary>
    /// The result value arrives as a string of at most 255 characters and may be null; this class
    /// does no parsing.
    /// </summary>
    string _SampleResultSetResultValue;
    public string SampleResultSetResultValue { get => _SampleResultSetResultValue; set => Set(ref _SampleResultSetResultValue, value); }
}
