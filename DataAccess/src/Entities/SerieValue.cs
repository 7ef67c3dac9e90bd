/*
 * Stores one text Value for a ConfigurableParameter within a ReagentSerie, as a row of
 * SerieValues. Both navigation properties resolve their non-nullable keys through Parent.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the SerieValues table.
/// </summary>
public partial class SerieValue : ActiveRecord<SerieValue>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdSerie;
    public long IdSerie { get => _IdSerie; set => Set(ref _IdSerie, value); }
    long _IdConfParam;
    public long IdConfParam { get => _IdConfParam; set => Set(ref _IdConfParam, value); }
    string _Value;
    public string Value { get => _Value; set => Set(ref _Value, value); }
    ReagentSerie _Serie;
    /// <summary>
    /// Both setters read .Id directly, so a non-null row must be given; for example, a serie with
    /// Id 3 sets IdSerie to 3.
    /// </summary>
    public ReagentSerie Serie { get => Parent(ref _Serie, IdSerie); set => IdSerie = (_Serie = value).Id; }
    ConfigurableParameter _ConfParam;
    public ConfigurableParameter ConfParam { get => Parent(ref _ConfParam, IdConfParam); set => IdConfParam = (_ConfParam = value).Id; }
}
