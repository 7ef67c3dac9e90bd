/*
 * Holds one ArchivedRunResults row, which links a reagent to a task methodic and a task through
 * three required long keys. Writes pass through the base class's Set.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the ArchivedRunResults table.
/// </summary>
public partial class ArchivedRunResult : ActiveRecord<ArchivedRunResult>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdReagent;
    public long IdReagent { get => _IdReagent; set => Set(ref _IdReagent, value); }
    long _IdTaskMethodic;
    public long IdTaskMethodic { get => _IdTaskMethodic; set => Set(ref _IdTaskMethodic, value); }
    long _IdTask;
    public long IdTask { get => _IdTask; set => Set(ref _IdTask, value); }
}
