using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the MatrixRecords table.
/// </summary>
public partial class MatrixRecord : ActiveRecord<MatrixRecord>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdMatrix;
    public long IdMatrix { get => _IdMatrix; set => Set(ref _IdMatrix, value); }
}
