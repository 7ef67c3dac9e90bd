/*
 * Holds one MatrixResultColumns row: a result column of a matrix for a test, with an optional
 * reagent.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the MatrixResultColumns table.
/// </summary>
public partial class MatrixResultColumn : ActiveRecord<MatrixResultColumn>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdMatrix;
    public long IdMatrix { get => _IdMatrix; set => Set(ref _IdMatrix, value); }
    long? _IdReagent;
    public long? IdReagent { get => _IdReagent; set => Set(ref _IdReagent, value); }
    long _IdTest;
    public long IdTest { get => _IdTest; set => Set(ref _IdTest, value); }
    Reagent _Reagent;
    /// <summary>
    /// The getter resolves through Parent. The null-safe setter means assigning null leaves
    /// IdReagent null.
    /// </summary>
    public Reagent Reagent { get => Parent(ref _Reagent, IdReagent); set => IdReagent = (_Reagent = value)?.Id; }
}
