/*
 * Maps one DeviceTasks row with its device, rotor index, status, optional launch date and archive
 * flag. Two parent links resolve through IdDevice and IdCompatibility. Three child queries list
 * the DeviceTaskMethodic, RunResult and SampleResult rows whose IdTask matches this Id.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the DeviceTasks table.
/// </summary>
public partial class DeviceTask : ActiveRecord<DeviceTask>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdDevice;
    public long IdDevice { get => _IdDevice; set => Set(ref _IdDevice, value); }
    string _Comment;
    public string Comment { get => _Comment; set => Set(ref _Comment, value); }
    int _RotorIndex;
    public int RotorIndex { get => _RotorIndex; set => Set(ref _RotorIndex, value); }
    int _Status;
    public int Status { get => _Status; set => Set(ref _Status, value); }
    long _IdCompatibility;
    public long IdCompatibility { get => _IdCompatibility; set => Set(ref _IdCompatibility, value); }
    DateTime? _LaunchDate;
    /// <summary>
    /// LaunchDate is the only nullable date here, and a null value maps to the matching nullable
    /// column.
    /// </summary>
    public DateTime? LaunchDate { get => _LaunchDate; set => Set(ref _LaunchDate, value); }
    DateTime _CreatedOn;
    public DateTime CreatedOn { get => _CreatedOn; set => Set(ref _CreatedOn, value); }
    DateTime _ModifiedOn;
    public DateTime ModifiedOn { get => _ModifiedOn; set => Set(ref _ModifiedOn, value); }
    string _CreatedBy;
    public string CreatedBy { get => _CreatedBy; set => Set(ref _CreatedBy, value); }
    string _ModifiedBy;
    public string ModifiedBy { get => _ModifiedBy; set => Set(ref _ModifiedBy, value); }
    short _IsArchived;
    /// <summary>
    /// IsArchived is a short rather than a bool, matching the Int16 column.
    /// </summary>
    public short IsArchived { get => _IsArchived; set => Set(ref _IsArchived, value); }
    MethodicCompatibility _Compatibility;
    /// <summary>
    /// Both parent setters cache the given object before reading its Id. A null value therefore
    /// throws with the cache cleared and the key unchanged.
    /// </summary>
    public MethodicCompatibility Compatibility { get => Parent(ref _Compatibility, IdCompatibility); set => IdCompatibility = (_Compatibility = value).Id; }
    Device _Device;
    public Device Device { get => Parent(ref _Device, IdDevice); set => IdDevice = (_Device = value).Id; }
    /// <summary>
    /// Each child query is rebuilt against the current Id on every read.
    /// </summary>
    public IQueryable<DeviceTaskMethodic> DeviceTaskMethodics => Children<DeviceTaskMethodic>(o => o.IdTask == Id);
    public IQueryable<RunResult> RunResults => Children<RunResult>(o => o.IdTask == Id);
    public IQueryable<SampleResult> SampleResults => Children<SampleResult>(o => o.IdTask == Id);
}
