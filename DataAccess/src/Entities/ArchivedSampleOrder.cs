/*
 * Holds one ArchivedSampleOrders row: an order of methodic IdMethodic for sample IdSample.
 * Properties read their fields directly and assign through Set.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the ArchivedSampleOrders table.
/// </summary>
public partial class ArchivedSampleOrder : ActiveRecord<ArchivedSampleOrder>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdSample;
    public long IdSample { get => _IdSample; set => Set(ref _IdSample, value); }
    long _IdMethodic;
    public long IdMethodic { get => _IdMethodic; set => Set(ref _IdMethodic, value); }
    /// <summary>
    /// IdTaskMethodic is long?, so an order may have no task methodic attached.
    /// </summary>
    long? _IdTaskMethodic;
    public long? IdTaskMethodic { get => _IdTaskMethodic; set => Set(ref _IdTaskMethodic, value); }
    int _Status;
    public int Status { get => _Status; set => Set(ref _Status, value); }
    /// <summary>
    /// Reason is int? and may be null, while Status is always present as an int.
    /// </summary>
    int? _Reason;
    public int? Reason { get => _Reason; set => Set(ref _Reason, value); }
    string _Comments;
    public string Comments { get => _Comments; set => Set(ref _Comments, value); }
}
