/*
 * Holds one ArchivedGraphComponentValues row, which ties an X/Y pair to the IdDeviceTaskMethodic
 * and IdGraphComponent keys. Each property reads its field and assigns through Set.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the ArchivedGraphComponentValues table.
/// </summary>
public partial class ArchivedGraphComponentValue : ActiveRecord<ArchivedGraphComponentValue>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdDeviceTaskMethodic;
    public long IdDeviceTaskMethodic { get => _IdDeviceTaskMethodic; set => Set(ref _IdDeviceTaskMethodic, value); }
    long _IdGraphComponent;
    public long IdGraphComponent { get => _IdGraphComponent; set => Set(ref _IdGraphComponent, value); }
    /// <summary>
    /// X and Y are stored as strings, not numbers, so any numeric use needs parsing by the caller.
    /// </summary>
    string _X;
    public string X { get => _X; set => Set(ref _X, value); }
    string _Y;
    public string Y { get => _Y; set => Set(ref _Y, value); }
}
