/*
 * Maps one DeviceModels row, holding a Name, a DLLPath and audit fields. It exposes as queries the
 * Device and Methodic rows that point back to it.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the DeviceModels table.
/// </summary>
public partial class DeviceModel : ActiveRecord<DeviceModel>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    string _DLLPath;
    public string DLLPath { get => _DLLPath; set => Set(ref _DLLPath, value); }
    DateTime _CreatedOn;
    public DateTime CreatedOn { get => _CreatedOn; set => Set(ref _CreatedOn, value); }
    DateTime _ModifiedOn;
    public DateTime ModifiedOn { get => _ModifiedOn; set => Set(ref _ModifiedOn, value); }
    string _CreatedBy;
    public string CreatedBy { get => _CreatedBy; set => Set(ref _CreatedBy, value); }
    string _ModifiedBy;
    public string ModifiedBy { get => _ModifiedBy; set => Set(ref _ModifiedBy, value); }
    string _Name;
    public string Name { get => _Name; set => Set(ref _Name, value); }
    /// <summary>
    /// Both child queries filter on the foreign key equal to this Id. While Id is still at its
    /// default of 0, they match only rows whose key is 0.
    /// </summary>
    public IQueryable<Device> Devices => Children<Device>(o => o.IdModel == Id);
    public IQueryable<Methodic> Methodics => Children<Methodic>(o => o.IdDeviceModel == Id);
}
