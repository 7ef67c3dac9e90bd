/*
 * Holds one Biomaterials row with a name, a designation, a SystemType code and audit fields, and
 * exposes the samples that refer to it. Plain properties read their fields and write through Set.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the Biomaterials table.
/// </summary>
public partial class Biomaterial : ActiveRecord<Biomaterial>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    string _Name;
    public string Name { get => _Name; set => Set(ref _Name, value); }
    string _Designation;
    public string Designation { get => _Designation; set => Set(ref _Designation, value); }
    int _SystemType;
    public int SystemType { get => _SystemType; set => Set(ref _SystemType, value); }
    /// <summary>
    /// The CreatedOn/ModifiedOn and CreatedBy/ModifiedBy pairs are plain values here. Nothing in
    /// this class fills them in.
    /// </summary>
    DateTime _CreatedOn;
    public DateTime CreatedOn { get => _CreatedOn; set => Set(ref _CreatedOn, value); }
    DateTime _ModifiedOn;
    public DateTime ModifiedOn { get => _ModifiedOn; set => Set(ref _ModifiedOn, value); }
    string _CreatedBy;
    public string CreatedBy { get => _CreatedBy; set => Set(ref _CreatedBy, value); }
    string _ModifiedBy;
    public string ModifiedBy { get => _ModifiedBy; set => Set(ref _ModifiedBy, value); }
    /// <summary>
    /// Each read calls the base class's Children helper again, filtering Sample rows whose
    /// IdBiomaterial equals this row's Id.
    /// </summary>
    public IQueryable<Sample> Samples => Children<Sample>(o => o.IdBiomaterial == Id);
}
