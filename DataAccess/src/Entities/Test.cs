/*
 * One row of the Tests table: a test of a Methodic, with a name, designation, unit, code, an
 * integer type and an optional IdResultCalculationFunction key. Methodic resolves IdMethodic
 * through Parent. EnumerableValues queries the EnumerableValue rows whose IdTest equals this Id.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the Tests table.
/// </summary>
public partial class Test : ActiveRecord<Test>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    string _Name;
    public string Name { get => _Name; set => Set(ref _Name, value); }
    string _Designation;
    public string Designation { get => _Designation; set => Set(ref _Designation, value); }
    string _Unit;
    public string Unit { get => _Unit; set => Set(ref _Unit, value); }
    int _Type;
    public int Type { get => _Type; set => Set(ref _Type, value); }
    long _IdMethodic;
    public long IdMethodic { get => _IdMethodic; set => Set(ref _IdMethodic, value); }
    /// <summary>
    /// Nullable, matching the IsNullable flag on this column in TestsTable.
    /// </summary>
    long? _IdResultCalculationFunction;
    public long? IdResultCalculationFunction { get => _IdResultCalculationFunction; set => Set(ref _IdResultCalculationFunction, value); }
    string _Code;
    public string Code { get => _Code; set => Set(ref _Code, value); }
    Methodic _Methodic;
    public Methodic Methodic { get => Parent(ref _Methodic, IdMethodic); set => IdMethodic = (_Methodic = value).Id; }
    public IQueryable<EnumerableValue> EnumerableValues => Children<EnumerableValue>(o => o.IdTest == Id);
}
