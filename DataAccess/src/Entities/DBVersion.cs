/*
 * Maps one DBVersions row, an auto-keyed Version string plus free-text Comments, to an object
 * whose setters all go through the base Set helper.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the DBVersions table.
/// </summary>
public partial class DBVersion : ActiveRecord<DBVersion>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    string _Version;
    public string Version { get => _Version; set => Set(ref _Version, value); }
    string _Comments;
    public string Comments { get => _Comments; set => Set(ref _Comments, value); }
}
