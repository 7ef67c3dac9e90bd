/*
 * Holds one MatrixSources row: a named device result within a matrix, optionally linked to a
 * result function parameter and a test through nullable keys with no navigation properties.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the MatrixSources table.
/// </summary>
public partial class MatrixSource : ActiveRecord<MatrixSource>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdMatrix;
    public long IdMatrix { get => _IdMatrix; set => Set(ref _IdMatrix, value); }
    string _DeviceResultName;
    public string DeviceResultName { get => _DeviceResultName; set => Set(ref _DeviceResultName, value); }
    /// <summary>
    /// Both keys are nullable, so a source can exist with only IdMatrix and a DeviceResultName.
    /// </summary>
    long? _IdResultFunctionParameter;
    public long? IdResultFunctionParameter { get => _IdResultFunctionParameter; set => Set(ref _IdResultFunctionParameter, value); }
    long? _IdTest;
    public long? IdTest { get => _IdTest; set => Set(ref _IdTest, value); }
}
