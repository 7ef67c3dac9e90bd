/*
 * One row of SampleResults: a result that belongs to a SampleOrder and is tied to a DeviceTask and
 * a DeviceTaskMethodic. SampleResultSets holds its individual values. Each key has a matching
 * navigation property that loads the row through Parent and, when assigned, copies the row's Id
 * back into the key.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the SampleResults table.
/// </summary>
public partial class SampleResult : ActiveRecord<SampleResult>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdOrder;
    public long IdOrder { get => _IdOrder; set => Set(ref _IdOrder, value); }
    /// <summary>
    /// Non-nullable here, unlike SampleOrder.IdTaskMethodic, so every result row carries this key.
    /// </summary>
    long _IdTaskMethodic;
    public long IdTaskMethodic { get => _IdTaskMethodic; set => Set(ref _IdTaskMethodic, value); }
    long _IdTask;
    public long IdTask { get => _IdTask; set => Set(ref _IdTask, value); }
    int _ResultStatus;
    public int ResultStatus { get => _ResultStatus; set => Set(ref _ResultStatus, value); }
    DateTime _CreatedOn;
    public DateTime CreatedOn { get => _CreatedOn; set => Set(ref _CreatedOn, value); }
    DateTime _ModifiedOn;
    public DateTime ModifiedOn { get => _ModifiedOn; set => Set(ref _ModifiedOn, value); }
    string _CreatedBy;
    public string CreatedBy { get => _CreatedBy; set => Set(ref _CreatedBy, value); }
    string _ModifiedBy;
    public string ModifiedBy { get => _ModifiedBy; set => Set(ref _ModifiedBy, value); }
    SampleOrder _Order;
    /// <summary>
    /// All three setters read .Id without a null check, since none of the keys is nullable. For
    /// example, assigning an order with Id 12 sets IdOrder to 12.
    /// </summary>
    public SampleOrder Order { get => Parent(ref _Order, IdOrder); set => IdOrder = (_Order = value).Id; }
    DeviceTask _Task;
    public DeviceTask Task { get => Parent(ref _Task, IdTask); set => IdTask = (_Task = value).Id; }
    DeviceTaskMethodic _TaskMethodic;
    public DeviceTaskMethodic TaskMethodic { get => Parent(ref _TaskMethodic, IdTaskMethodic); set => IdTaskMethodic = (_TaskMethodic = value).Id; }
    /// <summary>
    /// Child values whose IdResult matches this Id, rebuilt as a query on every read.
    /// </summary>
    public IQueryable<SampleResultSet> SampleResultSets => Children<SampleResultSet>(o => o.IdResult == Id);
}
