using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the MethodicGroups table.
/// </summary>
public partial class MethodicGroup : ActiveRecord<MethodicGroup>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    string _Name;
    public string Name { get => _Name; set => Set(ref _Name, value); }
}
