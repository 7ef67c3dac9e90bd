/*
 * Maps one row of ResultFunctionParameterValues: a string Value for a parameter within one
 * DeviceTaskMethodic, optionally narrowed by channel name, reaction mix, sample and reagent. The
 * parameter is referenced by name in ResultFunctionParameterName, not by id. Each of the four
 * parent properties reads through Parent with its own cache field.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the ResultFunctionParameterValues table.
/// </summary>
public partial class ResultFunctionParameterValue : ActiveRecord<ResultFunctionParameterValue>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdDeviceTaskMethodic;
    public long IdDeviceTaskMethodic { get => _IdDeviceTaskMethodic; set => Set(ref _IdDeviceTaskMethodic, value); }
    string _ChannelName;
    public string ChannelName { get => _ChannelName; set => Set(ref _ChannelName, value); }
    long? _IdReactionMix;
    /// <summary>
    /// IdReactionMix, IdSample and IdReagent are each nullable on their own, so a value can be tied
    /// to any combination of reaction mix, sample and reagent, or to none of them.
    /// </summary>
    public long? IdReactionMix { get => _IdReactionMix; set => Set(ref _IdReactionMix, value); }
    long? _IdSample;
    public long? IdSample { get => _IdSample; set => Set(ref _IdSample, value); }
    long? _IdReagent;
    public long? IdReagent { get => _IdReagent; set => Set(ref _IdReagent, value); }
    string _Value;
    public string Value { get => _Value; set => Set(ref _Value, value); }
    DateTime _CreatedOn;
    public DateTime CreatedOn { get => _CreatedOn; set => Set(ref _CreatedOn, value); }
    DateTime _ModifiedOn;
    public DateTime ModifiedOn { get => _ModifiedOn; set => Set(ref _ModifiedOn, value); }
    string _CreatedBy;
    public string CreatedBy { get => _CreatedBy; set => Set(ref _CreatedBy, value); }
    string _ModifiedBy;
    public string ModifiedBy { get => _ModifiedBy; set => Set(ref _ModifiedBy, value); }
    string _ResultFunctionParameterName;
    public string ResultFunctionParameterName { get => _ResultFunctionParameterName; set => Set(ref _ResultFunctionParameterName, value); }
    DeviceTaskMethodic _DeviceTaskMethodic;
    /// <summary>
    /// IdDeviceTaskMethodic is not nullable, so this setter reads value.Id with no null check and
    /// assigning null throws. The three setters below use ?., so assigning null clears their key.
    /// </summary>
    public DeviceTaskMethodic DeviceTaskMethodic { get => Parent(ref _DeviceTaskMethodic, IdDeviceTaskMethodic); set => IdDeviceTaskMethodic = (_DeviceTaskMethodic = value).Id; }
    ReactionMix _ReactionMix;
    public ReactionMix ReactionMix { get => Parent(ref _ReactionMix, IdReactionMix); set => IdReactionMix = (_ReactionMix = value)?.Id; }
    Reagent _Reagent;
    public Reagent Reagent { get => Parent(ref _Reagent, IdReagent); set => IdReagent = (_Reagent = value)?.Id; }
    Sample _Sample;
    public Sample Sample { get => Parent(ref _Sample, IdSample); set => IdSample = (_Sample = value)?.Id; }
}
