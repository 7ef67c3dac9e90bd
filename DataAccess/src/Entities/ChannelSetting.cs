/*
 * Holds one ChannelSettings row: calculation settings text for a named channel under a methodic.
 * Methodic resolves its parent through Parent with IdMethodic and caches it in _Methodic.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the ChannelSettings table.
/// </summary>
public partial class ChannelSetting : ActiveRecord<ChannelSetting>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    string _ChannelName;
    public string ChannelName { get => _ChannelName; set => Set(ref _ChannelName, value); }
    string _CalculationSettings;
    public string CalculationSettings { get => _CalculationSettings; set => Set(ref _CalculationSettings, value); }
    long _IdMethodic;
    public long IdMethodic { get => _IdMethodic; set => Set(ref _IdMethodic, value); }
    Methodic _Methodic;
    /// <summary>
    /// Setting Methodic writes both the cache and IdMethodic, so the two stay in step. A null value
    /// throws when .Id is read.
    /// </summary>
    public Methodic Methodic { get => Parent(ref _Methodic, IdMethodic); set => IdMethodic = (_Methodic = value).Id; }
}
