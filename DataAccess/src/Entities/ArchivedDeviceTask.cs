/*
 * Holds one ArchivedDeviceTasks row. Every property reads its private field directly and writes
 * through the base class's Set. IdDevice and IdCompatibility are plain long values, with no Parent
 * navigation defined here.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the ArchivedDeviceTasks table.
/// </summary>
public partial class ArchivedDeviceTask : ActiveRecord<ArchivedDeviceTask>, IBasicRecord {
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
    /// <summary>
    /// LaunchDate is the only nullable value here, to match the nullable LaunchDate column. The
    /// other value-type properties stay at zero until set.
    /// </summary>
    DateTime? _LaunchDate;
    public DateTime? LaunchDate { get => _LaunchDate; set => Set(ref _LaunchDate, value); }
    /// <summary>
    /// IsArchived is a short to match the Int16 column type declared in ArchivedDeviceTasksTable.
    /// </summary>
    short _IsArchived;
    public short IsArchived { get => _IsArchived; set => Set(ref _IsArchived, value); }
}
