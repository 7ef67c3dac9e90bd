/*
 * Holds one MatrixClauseValues row: the value of one clause column within one matrix record. The
 * value is either free text in ClauseValue or a reference to an EnumerableValue through the
 * nullable IdAvailableValue.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the MatrixClauseValues table.
/// </summary>
public partial class MatrixClauseValue : ActiveRecord<MatrixClauseValue>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdMatrixRecord;
    public long IdMatrixRecord { get => _IdMatrixRecord; set => Set(ref _IdMatrixRecord, value); }
    long? _IdAvailableValue;
    public long? IdAvailableValue { get => _IdAvailableValue; set => Set(ref _IdAvailableValue, value); }
    string _ClauseValue;
    public string ClauseValue { get => _ClauseValue; set => Set(ref _ClauseValue, value); }
    long _IdMatrixClauseColumn;
    public long IdMatrixClauseColumn { get => _IdMatrixClauseColumn; set => Set(ref _IdMatrixClauseColumn, value); }
    EnumerableValue _AvailableValue;
    /// <summary>
    /// Null-safe setter: assigning null clears IdAvailableValue. Assigning an object caches it and
    /// copies its Id. The getter resolves through Parent with the cached field.
    /// </summary>
    public EnumerableValue AvailableValue { get => Parent(ref _AvailableValue, IdAvailableValue); set => IdAvailableValue = (_AvailableValue = value)?.Id; }
}
