/*
 * Holds one ArchivedSampleResults row, which links an order, a task methodic and a task and
 * carries a ResultStatus code. Reads return the field and writes go through Set.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the ArchivedSampleResults table.
/// </summary>
public partial class ArchivedSampleResult : ActiveRecord<ArchivedSampleResult>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdOrder;
    public long IdOrder { get => _IdOrder; set => Set(ref _IdOrder, value); }
    long _IdTaskMethodic;
    public long IdTaskMethodic { get => _IdTaskMethodic; set => Set(ref _IdTaskMethodic, value); }
    long _IdTask;
    public long IdTask { get => _IdTask; set => Set(ref _IdTask, value); }
    /// <summary>
    /// ResultStatus is a plain int, and the codes it holds are not defined in this class.
    /// </summary>
    int _ResultStatus;
    public int ResultStatus { get => _ResultStatus; set => Set(ref _ResultStatus, value); }
}
