/*
 * Maps one FilterFunctions row: a named function with a description, a device model name held as
 * text rather than as a key, an ExePath and a ClassPath.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the FilterFunctions table.
/// </summary>
public partial class FilterFunction : ActiveRecord<FilterFunction>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    string _Name;
    public string Name { get => _Name; set => Set(ref _Name, value); }
    string _Description;
    public string Description { get => _Description; set => Set(ref _Description, value); }
    string _DeviceModelName;
    /// <summary>
    /// DeviceModelName is a plain string, not a link to DeviceModel, so no Parent lookup is made
    /// from it.
    /// </summary>
    public string DeviceModelName { get => _DeviceModelName; set => Set(ref _DeviceModelName, value); }
    string _ExePath;
    public string ExePath { get => _ExePath; set => Set(ref _ExePath, value); }
    string _ClassPath;
    public string ClassPath { get => _ClassPath; set => Set(ref _ClassPath, value); }
}
