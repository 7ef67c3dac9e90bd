/*
 * Holds one MatrixBiomaterial row linking a matrix and a test to an optional biomaterial, as plain
 * keys without navigation properties.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the MatrixBiomaterial table.
/// </summary>
public partial class MatrixBiomaterial : ActiveRecord<MatrixBiomaterial>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdMatrix;
    public long IdMatrix { get => _IdMatrix; set => Set(ref _IdMatrix, value); }
    long _IdTest;
    public long IdTest { get => _IdTest; set => Set(ref _IdTest, value); }
    /// <summary>
    /// IdBiomaterial is nullable, so a row can exist for a matrix and test with no biomaterial
    /// chosen.
    /// </summary>
    long? _IdBiomaterial;
    public long? IdBiomaterial { get => _IdBiomaterial; set => Set(ref _IdBiomaterial, value); }
}
