/*
 * Holds one MatrixResultValues row: the value of one result column within one matrix record. The
 * value is given as text in TestValue, or as an EnumerableValue referenced by the nullable
 * IdAvailableValue.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the MatrixResultValues table.
/// </summary>
public partial class MatrixResultValue : ActiveRecord<MatrixResultValue>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdMatrixRecord;
    public long IdMatrixRecord { get => _IdMatrixRecord; set => Set(ref _IdMatrixRecord, value); }
    long? _IdAvailableValue;
    public long? IdAvailableValue { get => _IdAvailableValue; set => Set(ref _IdAvailableValue, value); }
    string _TestValue;
    public string TestValue { get => _TestValue; set => Set(ref _TestValue, value); }
    long _IdMatrixResultColumn;
    public long IdMatrixResultColumn { get => _IdMatrixResultColumn; set => Set(ref _IdMatrixResultColumn, value); }
    EnumerableValue _AvailableValue;
    /// <summary>
    /// Assigning null clears IdAvailableValue through the ?. operator. Assigning an object caches
    /// it and copies its Id. Reads go through Parent.
    /// </summary>
    public EnumerableValue AvailableValue { get => Parent(ref _AvailableValue, IdAvailableValue); set => IdAvailableValue = (_AvailableValue = value)?.Id; }
}
