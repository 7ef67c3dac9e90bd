/*
 * Holds one ArchivedDeviceTaskMethodicPositions row: a position numbered by PositionNum under the
 * task methodic whose Id equals IdTaskMethodic. Reads return the backing field and writes go
 * through Set.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the ArchivedDeviceTaskMethodicPositions table.
/// </summary>
public partial class ArchivedDeviceTaskMethodicPosition : ActiveRecord<ArchivedDeviceTaskMethodicPosition>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdTaskMethodic;
    public long IdTaskMethodic { get => _IdTaskMethodic; set => Set(ref _IdTaskMethodic, value); }
    int _PositionNum;
    public int PositionNum { get => _PositionNum; set => Set(ref _PositionNum, value); }
    /// <summary>
    /// IdSample and IdReagent are both nullable, so a position may carry a sample, a reagent, both
    /// or neither.
    /// </summary>
    long? _IdSample;
    public long? IdSample { get => _IdSample; set => Set(ref _IdSample, value); }
    long? _IdReagent;
    public long? IdReagent { get => _IdReagent; set => Set(ref _IdReagent, value); }
    string _Color;
    public string Color { get => _Color; set => Set(ref _Color, value); }
}
