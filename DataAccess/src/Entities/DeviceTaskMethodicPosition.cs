/*
 * Maps one DeviceTaskMethodicPositions row: a numbered position within a DeviceTaskMethodic. The
 * position may hold a Sample, a Reagent, both or neither, and carries a colour and audit fields.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the DeviceTaskMethodicPositions table.
/// </summary>
public partial class DeviceTaskMethodicPosition : ActiveRecord<DeviceTaskMethodicPosition>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdTaskMethodic;
    public long IdTaskMethodic { get => _IdTaskMethodic; set => Set(ref _IdTaskMethodic, value); }
    int _PositionNum;
    /// <summary>
    /// PositionNum is a plain int with no range check in this class.
    /// </summary>
    public int PositionNum { get => _PositionNum; set => Set(ref _PositionNum, value); }
    long? _IdSample;
    public long? IdSample { get => _IdSample; set => Set(ref _IdSample, value); }
    long? _IdReagent;
    public long? IdReagent { get => _IdReagent; set => Set(ref _IdReagent, value); }
    string _Color;
    public string Color { get => _Color; set => Set(ref _Color, value); }
    DateTime _CreatedOn;
    public DateTime CreatedOn { get => _CreatedOn; set => Set(ref _CreatedOn, value); }
    DateTime _ModifiedOn;
    public DateTime ModifiedOn { get => _ModifiedOn; set => Set(ref _ModifiedOn, value); }
    string _CreatedBy;
    public string CreatedBy { get => _CreatedBy; set => Set(ref _CreatedBy, value); }
    string _ModifiedBy;
    public string ModifiedBy { get => _ModifiedBy; set => Set(ref _ModifiedBy, value); }
    Reagent _Reagent;
    /// <summary>
    /// Reagent and Sample use ?.Id, so assigning null clears the key. Their getters pass the
    /// nullable key on to Parent.
    /// </summary>
    public Reagent Reagent { get => Parent(ref _Reagent, IdReagent); set => IdReagent = (_Reagent = value)?.Id; }
    Sample _Sample;
    public Sample Sample { get => Parent(ref _Sample, IdSample); set => IdSample = (_Sample = value)?.Id; }
    DeviceTaskMethodic _TaskMethodic;
    /// <summary>
    /// TaskMethodic is required. Its setter reads .Id directly, so null throws after clearing the
    /// cache and leaves IdTaskMethodic unchanged.
    /// </summary>
    public DeviceTaskMethodic TaskMethodic { get => Parent(ref _TaskMethodic, IdTaskMethodic); set => IdTaskMethodic = (_TaskMethodic = value).Id; }
}
