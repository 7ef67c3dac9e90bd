/*
 * Ties a Sample to a Methodic and, optionally, to a DeviceTaskMethodic, as one row of
 * SampleOrders. Results hang off it through SampleResults. Column properties store values through
 * Set. Each navigation property resolves its foreign key through Parent and writes the key back
 * when a row is assigned.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the SampleOrders table.
/// </summary>
public partial class SampleOrder : ActiveRecord<SampleOrder>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdSample;
    public long IdSample { get => _IdSample; set => Set(ref _IdSample, value); }
    long _IdMethodic;
    public long IdMethodic { get => _IdMethodic; set => Set(ref _IdMethodic, value); }
    /// <summary>
    /// Nullable, matching IdTaskMethodic in SampleOrdersTable, so an order may have no
    /// DeviceTaskMethodic.
    /// </summary>
    long? _IdTaskMethodic;
    public long? IdTaskMethodic { get => _IdTaskMethodic; set => Set(ref _IdTaskMethodic, value); }
    /// <summary>
    /// Status and Reason are plain integers that this class gives no meaning to, and Reason may be
    /// null.
    /// </summary>
    int _Status;
    public int Status { get => _Status; set => Set(ref _Status, value); }
    int? _Reason;
    public int? Reason { get => _Reason; set => Set(ref _Reason, value); }
    string _Comments;
    public string Comments { get => _Comments; set => Set(ref _Comments, value); }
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
    /// Methodic and Sample need non-null rows because their keys are not nullable. TaskMethodic
    /// below uses ?., so assigning null clears IdTaskMethodic.
    /// </summary>
    public Methodic Methodic { get => Parent(ref _Methodic, IdMethodic); set => IdMethodic = (_Methodic = value).Id; }
    Sample _Sample;
    public Sample Sample { get => Parent(ref _Sample, IdSample); set => IdSample = (_Sample = value).Id; }
    DeviceTaskMethodic _TaskMethodic;
    public DeviceTaskMethodic TaskMethodic { get => Parent(ref _TaskMethodic, IdTaskMethodic); set => IdTaskMethodic = (_TaskMethodic = value)?.Id; }
    /// <summary>
    /// Results whose IdOrder equals this order's Id, produced as a fresh query on each read.
    /// </summary>
    public IQueryable<SampleResult> SampleResults => Children<SampleResult>(o => o.IdOrder == Id);
}
