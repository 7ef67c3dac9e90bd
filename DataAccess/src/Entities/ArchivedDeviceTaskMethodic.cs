/*
 * Holds one ArchivedDeviceTaskMethodics row, linked by the IdTask and IdMethodic keys. Properties
 * read their backing fields directly and assign through the base class's Set.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the ArchivedDeviceTaskMethodics table.
/// </summary>
public partial class ArchivedDeviceTaskMethodic : ActiveRecord<ArchivedDeviceTaskMethodic>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdTask;
    public long IdTask { get => _IdTask; set => Set(ref _IdTask, value); }
    long _IdMethodic;
    public long IdMethodic { get => _IdMethodic; set => Set(ref _IdMethodic, value); }
    /// <summary>
    /// IdSerie is long? because its column is nullable. IdTask and IdMethodic are required Int64
    /// columns and stay 0 until set.
    /// </summary>
    long? _IdSerie;
    public long? IdSerie { get => _IdSerie; set => Set(ref _IdSerie, value); }
    int _ReagentsState;
    public int ReagentsState { get => _ReagentsState; set => Set(ref _ReagentsState, value); }
    /// <summary>
    /// Color and ErrorMessage are free strings, limited to 255 characters by the table definition.
    /// </summary>
    string _Color;
    public string Color { get => _Color; set => Set(ref _Color, value); }
    int _Status;
    public int Status { get => _Status; set => Set(ref _Status, value); }
    string _ErrorMessage;
    public string ErrorMessage { get => _ErrorMessage; set => Set(ref _ErrorMessage, value); }
}
