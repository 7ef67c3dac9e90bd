/*
 * Maps one row of the RunResults table, which links a Reagent, a DeviceTask and a
 * DeviceTaskMethodic through three required keys and carries the usual audit columns. Each link
 * has a cached parent property read through Parent. RunResultSets returns the RunResultSet rows
 * whose IdResult equals this Id.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the RunResults table.
/// </summary>
public partial class RunResult : ActiveRecord<RunResult>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdReagent;
    public long IdReagent { get => _IdReagent; set => Set(ref _IdReagent, value); }
    long _IdTaskMethodic;
    public long IdTaskMethodic { get => _IdTaskMethodic; set => Set(ref _IdTaskMethodic, value); }
    long _IdTask;
    public long IdTask { get => _IdTask; set => Set(ref _IdTask, value); }
    DateTime _CreatedOn;
    public DateTime CreatedOn { get => _CreatedOn; set => Set(ref _CreatedOn, value); }
    DateTime _ModifiedOn;
    public DateTime ModifiedOn { get => _ModifiedOn; set => Set(ref _ModifiedOn, value); }
    string _CreatedBy;
    public string CreatedBy { get => _CreatedBy; set => Set(ref _CreatedBy, value); }
    string _ModifiedBy;
    public string ModifiedBy { get => _ModifiedBy; set => Set(ref _ModifiedBy, value); }
    Reagent _Reagent;
    /// <summary>
    /// All three setters read value.Id without a null check, so assigning null throws; assign only
    /// a non-null object whose Id is already set.
    /// </summary>
    public Reagent Reagent { get => Parent(ref _Reagent, IdReagent); set => IdReagent = (_Reagent = value).Id; }
    DeviceTask _Task;
    public DeviceTask Task { get => Parent(ref _Task, IdTask); set => IdTask = (_Task = value).Id; }
    DeviceTaskMethodic _TaskMethodic;
    public DeviceTaskMethodic TaskMethodic { get => Parent(ref _TaskMethodic, IdTaskMethodic); set => IdTaskMethodic = (_TaskMethodic = value).Id; }
    public IQueryable<RunResultSet> RunResultSets => Children<RunResultSet>(o => o.IdResult == Id);
}
