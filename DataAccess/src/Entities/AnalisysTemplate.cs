/*
 * Holds one AnalisysTemplates row as four properties. Each property reads its private field
 * directly and writes it only through the base class's Set call, so every assignment passes
 * through ActiveRecord<AnalisysTemplate>.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the AnalisysTemplates table.
/// </summary>
public partial class AnalisysTemplate : ActiveRecord<AnalisysTemplate>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    string _Name;
    public string Name { get => _Name; set => Set(ref _Name, value); }
    string _FileName;
    public string FileName { get => _FileName; set => Set(ref _FileName, value); }
    string _DeviceModelName;
    public string DeviceModelName { get => _DeviceModelName; set => Set(ref _DeviceModelName, value); }
}
