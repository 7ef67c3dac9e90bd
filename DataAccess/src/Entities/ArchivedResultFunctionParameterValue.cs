/*
 * Holds one ArchivedResultFunctionParameterValues row: a named parameter value tied to
 * IdDeviceTaskMethodic and optionally scoped by channel name, reaction mix, sample or reagent.
 * Reads return the field and writes go through Set.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the ArchivedResultFunctionParameterValues table.
/// </summary>
public partial class ArchivedResultFunctionParameterValue : ActiveRecord<ArchivedResultFunctionParameterValue>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdDeviceTaskMethodic;
    public long IdDeviceTaskMethodic { get => _IdDeviceTaskMethodic; set => Set(ref _IdDeviceTaskMethodic, value); }
    /// <summary>
    /// The parameter and channel are identified by name strings rather than ids, so any lookup
    /// against them matches on text.
    /// </summary>
    string _ResultFunctionParameterName;
    public string ResultFunctionParameterName { get => _ResultFunctionParameterName; set => Set(ref _ResultFunctionParameterName, value); }
    string _ChannelName;
    public string ChannelName { get => _ChannelName; set => Set(ref _ChannelName, value); }
    /// <summary>
    /// The three ids that follow are long? and may all be null at once. The code places no rule on
    /// which combination is set.
    /// </summary>
    long? _IdReactionMix;
    public long? IdReactionMix { get => _IdReactionMix; set => Set(ref _IdReactionMix, value); }
    long? _IdSample;
    public long? IdSample { get => _IdSample; set => Set(ref _IdSample, value); }
    long? _IdReagent;
    public long? IdReagent { get => _IdReagent; set => Set(ref _IdReagent, value); }
    /// <summary>
    /// Value is a string of up to 255 characters, per the table definition.
    /// </summary>
    string _Value;
    public string Value { get => _Value; set => Set(ref _Value, value); }
}
