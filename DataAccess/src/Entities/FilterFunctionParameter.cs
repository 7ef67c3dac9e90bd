/*
 * Maps one FilterFunctionParameters row, a named parameter with a designation that belongs to a
 * FilterFunction through IdFilterFunction. That key is stored only as a number, with no navigation
 * property.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the FilterFunctionParameters table.
/// </summary>
public partial class FilterFunctionParameter : ActiveRecord<FilterFunctionParameter>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    string _Name;
    public string Name { get => _Name; set => Set(ref _Name, value); }
    string _Designation;
    public string Designation { get => _Designation; set => Set(ref _Designation, value); }
    long _IdFilterFunction;
    public long IdFilterFunction { get => _IdFilterFunction; set => Set(ref _IdFilterFunction, value); }
}
