/*
 * Holds one MethodicBiomaterials row linking a methodic to a biomaterial. Both keys are required.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the MethodicBiomaterials table.
/// </summary>
public partial class MethodicBiomaterial : ActiveRecord<MethodicBiomaterial>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdMethodic;
    public long IdMethodic { get => _IdMethodic; set => Set(ref _IdMethodic, value); }
    long _IdBiomaterial;
    public long IdBiomaterial { get => _IdBiomaterial; set => Set(ref _IdBiomaterial, value); }
    Methodic _Methodic;
    /// <summary>
    /// The getter resolves through Parent with IdMethodic. The setter dereferences value.Id, so a
    /// null methodic throws NullReferenceException.
    /// </summary>
    public Methodic Methodic { get => Parent(ref _Methodic, IdMethodic); set => IdMethodic = (_Methodic = value).Id; }
}
