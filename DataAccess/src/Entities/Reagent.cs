/*
 * Maps one row of the Reagents table to an active-record object: each scalar column is a private
 * field behind a property that writes through Set. Methodic resolves the parent row from
 * IdMethodic through Parent and a cached field. The four IQueryable properties return the rows of
 * other tables whose IdReagent equals this row's Id, and each access builds the query anew through
 * Children.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the Reagents table.
/// </summary>
public partial class Reagent : ActiveRecord<Reagent>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    string _Name;
    public string Name { get => _Name; set => Set(ref _Name, value); }
    int _Type;
    public int Type { get => _Type; set => Set(ref _Type, value); }
    long _IdMethodic;
    public long IdMethodic { get => _IdMethodic; set => Set(ref _IdMethodic, value); }
    string _Designation;
    public string Designation { get => _Designation; set => Set(ref _Designation, value); }
    int _RequireConstraint;
    public int RequireConstraint { get => _RequireConstraint; set => Set(ref _RequireConstraint, value); }
    DateTime _CreatedOn;
    public DateTime CreatedOn { get => _CreatedOn; set => Set(ref _CreatedOn, value); }
    DateTime _ModifiedOn;
    public DateTime ModifiedOn { get => _ModifiedOn; set => Set(ref _ModifiedOn, value); }
    string _CreatedBy;
    public string CreatedBy { get => _CreatedBy; set => Set(ref _CreatedBy, value); }
    string _ModifiedBy;
    public string ModifiedBy { get => _ModifiedBy; set => Set(ref _ModifiedBy, value); }
    Methodic _Methodic;
    /// <summary>
    /// Assigning stores the object in the cache field and then copies its Id into IdMethodic
    /// through that property's setter. Assigning null throws, because .Id is read without a null
    /// check.
    /// </summary>
    public Methodic Methodic { get => Parent(ref _Methodic, IdMethodic); set => IdMethodic = (_Methodic = value).Id; }
    public IQueryable<DeviceTaskMethodicPosition> DeviceTaskMethodicPositions => Children<DeviceTaskMethodicPosition>(o => o.IdReagent == Id);
    public IQueryable<MatrixResultColumn> MatrixResultColumns => Children<MatrixResultColumn>(o => o.IdReagent == Id);
    public IQueryable<ResultFunctionParameterValue> ResultFunctionParameterValues => Children<ResultFunctionParameterValue>(o => o.IdReagent == Id);
    public IQueryable<RunResult> RunResults => Children<RunResult>(o => o.IdReagent == Id);
}
