/*
 * Maps one row of the ReagentSeries table, tied to a Methodic through IdMethodic and optionally to
 * a DeviceTaskMethodic through IdCalibrationTaskMethodic. Each parent property reads through
 * Parent with its own cache field. The three IQueryable properties return the DeviceTaskMethodic,
 * Methodic and SerieValue rows that point back at this Id.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the ReagentSeries table.
/// </summary>
public partial class ReagentSerie : ActiveRecord<ReagentSerie>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdMethodic;
    public long IdMethodic { get => _IdMethodic; set => Set(ref _IdMethodic, value); }
    string _Serie;
    public string Serie { get => _Serie; set => Set(ref _Serie, value); }
    DateTime _ExpirationOn;
    public DateTime ExpirationOn { get => _ExpirationOn; set => Set(ref _ExpirationOn, value); }
    int _Status;
    public int Status { get => _Status; set => Set(ref _Status, value); }
    long? _IdCalibrationTaskMethodic;
    public long? IdCalibrationTaskMethodic { get => _IdCalibrationTaskMethodic; set => Set(ref _IdCalibrationTaskMethodic, value); }
    DateTime _CreatedOn;
    public DateTime CreatedOn { get => _CreatedOn; set => Set(ref _CreatedOn, value); }
    DateTime _ModifiedOn;
    public DateTime ModifiedOn { get => _ModifiedOn; set => Set(ref _ModifiedOn, value); }
    string _CreatedBy;
    public string CreatedBy { get => _CreatedBy; set => Set(ref _CreatedBy, value); }
    string _ModifiedBy;
    public string ModifiedBy { get => _ModifiedBy; set => Set(ref _ModifiedBy, value); }
    short _CalibrationTaskMethodicIsForced;
    public short CalibrationTaskMethodicIsForced { get => _CalibrationTaskMethodicIsForced; set => Set(ref _CalibrationTaskMethodicIsForced, value); }
    DeviceTaskMethodic _CalibrationTaskMethodic;
    /// <summary>
    /// The ?. lets null clear the link: assigning null sets both the cache and
    /// IdCalibrationTaskMethodic to null, while assigning an object copies its Id.
    /// </summary>
    public DeviceTaskMethodic CalibrationTaskMethodic { get => Parent(ref _CalibrationTaskMethodic, IdCalibrationTaskMethodic); set => IdCalibrationTaskMethodic = (_CalibrationTaskMethodic = value)?.Id; }
    Methodic _Methodic;
    public Methodic Methodic { get => Parent(ref _Methodic, IdMethodic); set => IdMethodic = (_Methodic = value).Id; }
    public IQueryable<DeviceTaskMethodic> DeviceTaskMethodics => Children<DeviceTaskMethodic>(o => o.IdSerie == Id);
    /// <summary>
    /// Matches Methodic rows by IdLastUsedSerie, a key separate from the IdMethodic link above, so
    /// this set neither has to include nor exclude the Methodic parent.
    /// </summary>
    public IQueryable<Methodic> Methodics => Children<Methodic>(o => o.IdLastUsedSerie == Id);
    public IQueryable<SerieValue> SerieValues => Children<SerieValue>(o => o.IdSerie == Id);
}
