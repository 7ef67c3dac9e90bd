/*
 * Holds one MatrixClauseColumnThreasholdValues row. It carries a threshold as text, optionally
 * tied to a configurable parameter or a result function parameter through nullable keys.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the MatrixClauseColumnThreasholdValues table.
/// </summary>
public partial class MatrixClauseColumnThreasholdValue : ActiveRecord<MatrixClauseColumnThreasholdValue>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long? _IdConfigurableParameter;
    public long? IdConfigurableParameter { get => _IdConfigurableParameter; set => Set(ref _IdConfigurableParameter, value); }
    long? _IdResultFunctionParameter;
    public long? IdResultFunctionParameter { get => _IdResultFunctionParameter; set => Set(ref _IdResultFunctionParameter, value); }
    /// <summary>
    /// The threshold is stored as a string of at most 255 characters, as declared in the matching
    /// table class, so numeric comparison needs parsing by the caller.
    /// </summary>
    string _ThreasholdValue;
    public string ThreasholdValue { get => _ThreasholdValue; set => Set(ref _ThreasholdValue, value); }
}
