/*
 * One value line of a SampleResult, stored in the SampleResultSets table. ResultValue holds the
 * value as text, and the IsError and ErrorMessage pair marks a failed one. The Result property
 * resolves IdResult through Parent.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the SampleResultSets table.
/// </summary>
public partial class SampleResultSet : ActiveRecord<SampleResultSet>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdResult;
    public long IdResult { get => _IdResult; set => Set(ref _IdResult, value); }
    string _ResultValue;
    public string ResultValue { get => _ResultValue; set => Set(ref _ResultValue, value); }
    /// <summary>
    /// An int rather than a bool, mirroring the Int32 column in SampleResultSetsTable; the code
    /// here places no limit of 0 and 1 on it.
    /// </summary>
    int _IsError;
    public int IsError { get => _IsError; set => Set(ref _IsError, value); }
    string _ErrorMessage;
    public string ErrorMessage { get => _ErrorMessage; set => Set(ref _ErrorMessage, value); }
    DateTime _CreatedOn;
    public DateTime CreatedOn { get => _CreatedOn; set => Set(ref _CreatedOn, value); }
    DateTime _ModifiedOn;
    public DateTime ModifiedOn { get => _ModifiedOn; set => Set(ref _ModifiedOn, value); }
    string _CreatedBy;
    public string CreatedBy { get => _CreatedBy; set => Set(ref _CreatedBy, value); }
    string _ModifiedBy;
    public string ModifiedBy { get => _ModifiedBy; set => Set(ref _ModifiedBy, value); }
    SampleResult _Result;
    /// <summary>
    /// Requires a non-null row, because its Id is copied into the non-nullable IdResult.
    /// </summary>
    public SampleResult Result { get => Parent(ref _Result, IdResult); set => IdResult = (_Result = value).Id; }
}
