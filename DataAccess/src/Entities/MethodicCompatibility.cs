/*
 * Holds one MethodicCompatibilities row and exposes the methodics that reference it.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the MethodicCompatibilities table.
/// </summary>
public partial class MethodicCompatibility : ActiveRecord<MethodicCompatibility>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdAnalisysTemplate;
    public long IdAnalisysTemplate { get => _IdAnalisysTemplate; set => Set(ref _IdAnalisysTemplate, value); }
    string _Name;
    public string Name { get => _Name; set => Set(ref _Name, value); }
    /// <summary>
    /// Methodics runs Children with a filter on IdCompatibility equal to this record's Id, rebuilt
    /// on each access.
    /// </summary>
    public IQueryable<Methodic> Methodics => Children<Methodic>(o => o.IdCompatibility == Id);
}
