using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the ResultCalculationFunctions table.
/// </summary>
public partial class ResultCalculationFunction : ActiveRecord<ResultCalculationFunction>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    string _FileName;
    public string FileName { get => _FileName; set => Set(ref _FileName, value); }
}
