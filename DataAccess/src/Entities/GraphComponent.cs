/*
 * Holds one GraphComponents row in memory as an active record. Each column is a private field
 * behind a property whose setter goes through the base class's Set, so every write follows the
 * same path. The row belongs to a graph only through the numeric IdGraph; no navigation property
 * loads that graph.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the GraphComponents table.
/// </summary>
public partial class GraphComponent : ActiveRecord<GraphComponent>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    string _Name;
    public string Name { get => _Name; set => Set(ref _Name, value); }
    string _Designation;
    public string Designation { get => _Designation; set => Set(ref _Designation, value); }
    string _Color;
    public string Color { get => _Color; set => Set(ref _Color, value); }
    int _Type;
    /// <summary>
    /// Type, DashType and Thickness are stored as plain ints, so any int value can be assigned
    /// here.
    /// </summary>
    public int Type { get => _Type; set => Set(ref _Type, value); }
    long _IdGraph;
    public long IdGraph { get => _IdGraph; set => Set(ref _IdGraph, value); }
    int _DashType;
    public int DashType { get => _DashType; set => Set(ref _DashType, value); }
    int _Thickness;
    public int Thickness { get => _Thickness; set => Set(ref _Thickness, value); }
    DateTime _CreatedOn;
    /// <summary>
    /// The audit timestamps are non-nullable DateTime, so a record that was never assigned carries
    /// DateTime's default value rather than null.
    /// </summary>
    public DateTime CreatedOn { get => _CreatedOn; set => Set(ref _CreatedOn, value); }
    string _CreatedBy;
    public string CreatedBy { get => _CreatedBy; set => Set(ref _CreatedBy, value); }
    DateTime _ModifiedOn;
    public DateTime ModifiedOn { get => _ModifiedOn; set => Set(ref _ModifiedOn, value); }
    string _ModifiedBy;
    public string ModifiedBy { get => _ModifiedBy; set => Set(ref _ModifiedBy, value); }
}
