/*
 * Maps one EnumerableValues row: a Value with a Designation and a Code that belongs to a Test
 * through IdTest. It exposes the MatrixClauseValue and MatrixResultValue rows that refer to it
 * through their IdAvailableValue key.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the EnumerableValues table.
/// </summary>
public partial class EnumerableValue : ActiveRecord<EnumerableValue>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdTest;
    public long IdTest { get => _IdTest; set => Set(ref _IdTest, value); }
    string _Value;
    public string Value { get => _Value; set => Set(ref _Value, value); }
    string _Designation;
    public string Designation { get => _Designation; set => Set(ref _Designation, value); }
    DateTime _CreatedOn;
    public DateTime CreatedOn { get => _CreatedOn; set => Set(ref _CreatedOn, value); }
    string _CreatedBy;
    public string CreatedBy { get => _CreatedBy; set => Set(ref _CreatedBy, value); }
    DateTime _ModifiedOn;
    public DateTime ModifiedOn { get => _ModifiedOn; set => Set(ref _ModifiedOn, value); }
    string _ModifiedBy;
    public string ModifiedBy { get => _ModifiedBy; set => Set(ref _ModifiedBy, value); }
    string _Code;
    public string Code { get => _Code; set => Set(ref _Code, value); }
    Test _Test;
    /// <summary>
    /// Setting Test caches it and copies its Id into IdTest. A null Test throws and leaves IdTest
    /// as it was.
    /// </summary>
    public Test Test { get => Parent(ref _Test, IdTest); set => IdTest = (_Test = value).Id; }
    /// <summary>
    /// Both queries filter on IdAvailableValue equal to this Id, which is read again on every
    /// access.
    /// </summary>
    public IQueryable<MatrixClauseValue> MatrixClauseValues => Children<MatrixClauseValue>(o => o.IdAvailableValue == Id);
    public IQueryable<MatrixResultValue> MatrixResultValues => Children<MatrixResultValue>(o => o.IdAvailableValue == Id);
}
