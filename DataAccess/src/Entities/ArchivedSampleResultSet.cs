/*
 * Holds one ArchivedSampleResultSets row: a result value attached by IdResult, with an int error
 * flag and a message. Its shape repeats ArchivedRunResultSet field for field.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the ArchivedSampleResultSets table.
/// </summary>
public partial class ArchivedSampleResultSet : ActiveRecord<ArchivedSampleResultSet>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdResult;
    public long IdResult { get => _IdResult; set => Set(ref _IdResult, value); }
    string _ResultValue;
    public string ResultValue { get => _ResultValue; set => Set(ref _ResultValue, value); }
    /// <summary>
    /// IsError is an int, not a bool, to match its Int32 column.
    /// </summary>
    int _IsError;
    public int IsError { get => _IsError; set => Set(ref _IsError, value); }
    string _ErrorMessage;
    public string ErrorMessage { get => _ErrorMessage; set => Set(ref _ErrorMessage, value); }
}
