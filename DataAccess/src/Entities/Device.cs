/*
 * Maps one Devices row, including audit timestamps and user names, and navigates both ways. It
 * goes up to its DeviceModel through IdModel and down to the DeviceTask rows whose IdDevice equals
 * this Id.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the Devices table.
/// </summary>
public partial class Device : ActiveRecord<Device>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    string _Name;
    public string Name { get => _Name; set => Set(ref _Name, value); }
    long _IdModel;
    public long IdModel { get => _IdModel; set => Set(ref _IdModel, value); }
    int _Status;
    public int Status { get => _Status; set => Set(ref _Status, value); }
    DateTime _CreatedOn;
    public DateTime CreatedOn { get => _CreatedOn; set => Set(ref _CreatedOn, value); }
    DateTime _ModifiedOn;
    public DateTime ModifiedOn { get => _ModifiedOn; set => Set(ref _ModifiedOn, value); }
    string _CreatedBy;
    public string CreatedBy { get => _CreatedBy; set => Set(ref _CreatedBy, value); }
    string _ModifiedBy;
    public string ModifiedBy { get => _ModifiedBy; set => Set(ref _ModifiedBy, value); }
    DeviceModel _Model;
    /// <summary>
    /// Setting Model caches it and copies its Id into IdModel. A null value throws before IdModel
    /// changes.
    /// </summary>
    public DeviceModel Model { get => Parent(ref _Model, IdModel); set => IdModel = (_Model = value).Id; }
    /// <summary>
    /// The query is built afresh from the current Id on every read, so changing Id changes what it
    /// matches.
    /// </summary>
    public IQueryable<DeviceTask> DeviceTasks => Children<DeviceTask>(o => o.IdDevice == Id);
}
