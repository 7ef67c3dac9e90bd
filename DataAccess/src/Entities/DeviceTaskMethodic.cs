/*
 * Maps one DeviceTaskMethodics row, which ties a Methodic to a DeviceTask and may also tie it to a
 * ReagentSerie. The row carries reagent state, colour, status and an error message. It is the hub
 * for seven child queries, each filtering another table's foreign key against this Id.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the DeviceTaskMethodics table.
/// </summary>
public partial class DeviceTaskMethodic : ActiveRecord<DeviceTaskMethodic>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdTask;
    public long IdTask { get => _IdTask; set => Set(ref _IdTask, value); }
    long _IdMethodic;
    public long IdMethodic { get => _IdMethodic; set => Set(ref _IdMethodic, value); }
    long? _IdSerie;
    /// <summary>
    /// IdSerie is nullable, so a row need not refer to any ReagentSerie.
    /// </summary>
    public long? IdSerie { get => _IdSerie; set => Set(ref _IdSerie, value); }
    int _ReagentsState;
    public int ReagentsState { get => _ReagentsState; set => Set(ref _ReagentsState, value); }
    string _Color;
    public string Color { get => _Color; set => Set(ref _Color, value); }
    int _Status;
    public int Status { get => _Status; set => Set(ref _Status, value); }
    string _ErrorMessage;
    public string ErrorMessage { get => _ErrorMessage; set => Set(ref _ErrorMessage, value); }
    DateTime _CreatedOn;
    public DateTime CreatedOn { get => _CreatedOn; set => Set(ref _CreatedOn, value); }
    DateTime _ModifiedOn;
    public DateTime ModifiedOn { get => _ModifiedOn; set => Set(ref _ModifiedOn, value); }
    string _CreatedBy;
    public string CreatedBy { get => _CreatedBy; set => Set(ref _CreatedBy, value); }
    string _ModifiedBy;
    public string ModifiedBy { get => _ModifiedBy; set => Set(ref _ModifiedBy, value); }
    Methodic _Methodic;
    /// <summary>
    /// The setter caches the Methodic and then copies its Id. Assigning null throws here, and the
    /// same holds for Task.
    /// </summary>
    public Methodic Methodic { get => Parent(ref _Methodic, IdMethodic); set => IdMethodic = (_Methodic = value).Id; }
    ReagentSerie _Serie;
    /// <summary>
    /// Unlike the Methodic and Task setters, this one uses ?.Id. Assigning null clears IdSerie
    /// instead of throwing, and assigning a serie with Id 7 sets IdSerie to 7.
    /// </summary>
    public ReagentSerie Serie { get => Parent(ref _Serie, IdSerie); set => IdSerie = (_Serie = value)?.Id; }
    DeviceTask _Task;
    public DeviceTask Task { get => Parent(ref _Task, IdTask); set => IdTask = (_Task = value).Id; }
    public IQueryable<DeviceTaskMethodicPosition> DeviceTaskMethodicPositions => Children<DeviceTaskMethodicPosition>(o => o.IdTaskMethodic == Id);
    public IQueryable<GraphComponentValue> GraphComponentValues => Children<GraphComponentValue>(o => o.IdDeviceTaskMethodic == Id);
    /// <summary>
    /// ReagentSeries matches on IdCalibrationTaskMethodic rather than IdSerie. It therefore lists
    /// series linked to this row through that column, separately from the single Serie parent.
    /// </summary>
    public IQueryable<ReagentSerie> ReagentSeries => Children<ReagentSerie>(o => o.IdCalibrationTaskMethodic == Id);
    public IQueryable<ResultFunctionParameterValue> ResultFunctionParameterValues => Children<ResultFunctionParameterValue>(o => o.IdDeviceTaskMethodic == Id);
    public IQueryable<RunResult> RunResults => Children<RunResult>(o => o.IdTaskMethodic == Id);
    public IQueryable<SampleOrder> SampleOrders => Children<SampleOrder>(o => o.IdTaskMethodic == Id);
    public IQueryable<SampleResult> SampleResults => Children<SampleResult>(o => o.IdTaskMethodic == Id);
}
