/*
 * Holds one GraphComponentValues row: a single point of a graph component, tied to one device-task
 * methodic. Both foreign keys are non-nullable longs, but only DeviceTaskMethodic has a navigation
 * property; IdGraphComponent stays a bare key. Every setter routes through the base class's Set.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the GraphComponentValues table.
/// </summary>
public partial class GraphComponentValue : ActiveRecord<GraphComponentValue>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdDeviceTaskMethodic;
    public long IdDeviceTaskMethodic { get => _IdDeviceTaskMethodic; set => Set(ref _IdDeviceTaskMethodic, value); }
    long _IdGraphComponent;
    public long IdGraphComponent { get => _IdGraphComponent; set => Set(ref _IdGraphComponent, value); }
    /// <summary>
    /// X and Y are kept as strings, not numbers, so any parsing into numeric coordinates has to
    /// happen in the code that reads them.
    /// </summary>
    string _X;
    public string X { get => _X; set => Set(ref _X, value); }
    string _Y;
    public string Y { get => _Y; set => Set(ref _Y, value); }
    DateTime _CreatedOn;
    public DateTime CreatedOn { get => _CreatedOn; set => Set(ref _CreatedOn, value); }
    string _CreatedBy;
    public string CreatedBy { get => _CreatedBy; set => Set(ref _CreatedBy, value); }
    DateTime _ModifiedOn;
    public DateTime ModifiedOn { get => _ModifiedOn; set => Set(ref _ModifiedOn, value); }
    string _ModifiedBy;
    public string ModifiedBy { get => _ModifiedBy; set => Set(ref _ModifiedBy, value); }
    DeviceTaskMethodic _DeviceTaskMethodic;
    /// <summary>
    /// The getter passes the cached field and IdDeviceTaskMethodic to Parent. The setter caches the
    /// object and then copies its Id into the key. The key is not nullable, so assigning null
    /// throws NullReferenceException.
    /// </summary>
    public DeviceTaskMethodic DeviceTaskMethodic { get => Parent(ref _DeviceTaskMethodic, IdDeviceTaskMethodic); set => IdDeviceTaskMethodic = (_DeviceTaskMethodic = value).Id; }
}
