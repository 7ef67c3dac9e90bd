/*
 * Maps one ConfigurableParameters row to an object whose properties all store through the base
 * class's Set helper, and links it to its owning Methodic through the IdMethodic key.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the ConfigurableParameters table.
/// </summary>
public partial class ConfigurableParameter : ActiveRecord<ConfigurableParameter>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    string _Name;
    public string Name { get => _Name; set => Set(ref _Name, value); }
    int _Type;
    public int Type { get => _Type; set => Set(ref _Type, value); }
    string _Designation;
    public string Designation { get => _Designation; set => Set(ref _Designation, value); }
    long _IdMethodic;
    public long IdMethodic { get => _IdMethodic; set => Set(ref _IdMethodic, value); }
    int _IsSerieValue;
    public int IsSerieValue { get => _IsSerieValue; set => Set(ref _IsSerieValue, value); }
    string _Value;
    public string Value { get => _Value; set => Set(ref _Value, value); }
    Methodic _Methodic;
    /// <summary>
    /// The getter hands the cached field and IdMethodic to Parent. The setter caches the given
    /// Methodic and then copies its Id into IdMethodic, so assigning null throws with the cache
    /// already cleared and IdMethodic unchanged.
    /// </summary>
    public Methodic Methodic { get => Parent(ref _Methodic, IdMethodic); set => IdMethodic = (_Methodic = value).Id; }
}
