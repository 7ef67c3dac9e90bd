/*
 * Maps one FilterFunctionParameterValues row, the text Value that a Methodic gives to one
 * FilterFunctionParameter. Only the Methodic side has a navigation property.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the FilterFunctionParameterValues table.
/// </summary>
public partial class FilterFunctionParameterValue : ActiveRecord<FilterFunctionParameterValue>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdFilterFunctionParameter;
    public long IdFilterFunctionParameter { get => _IdFilterFunctionParameter; set => Set(ref _IdFilterFunctionParameter, value); }
    long _IdMethodic;
    public long IdMethodic { get => _IdMethodic; set => Set(ref _IdMethodic, value); }
    string _Value;
    public string Value { get => _Value; set => Set(ref _Value, value); }
    Methodic _Methodic;
    /// <summary>
    /// A null Methodic throws after clearing the cache, leaving IdMethodic unchanged.
    /// </summary>
    public Methodic Methodic { get => Parent(ref _Methodic, IdMethodic); set => IdMethodic = (_Methodic = value).Id; }
}
