/*
 * Holds one Channels row: a named channel belonging to a reaction mix, with a calibration
 * priority, an IsVKO flag, a binding string and audit fields. Plain properties read their fields
 * and write through Set. ReactionMix resolves its parent through the base class's Parent helper
 * and caches it in _ReactionMix. MatrixClauseColumns queries child rows by IdChannel.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the Channels table.
/// </summary>
public partial class Channel : ActiveRecord<Channel>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    string _Name;
    public string Name { get => _Name; set => Set(ref _Name, value); }
    long _IdReactionMix;
    public long IdReactionMix { get => _IdReactionMix; set => Set(ref _IdReactionMix, value); }
    int _CalibrationPriority;
    public int CalibrationPriority { get => _CalibrationPriority; set => Set(ref _CalibrationPriority, value); }
    /// <summary>
    /// IsVKO is an int, matching its Int32 column.
    /// </summary>
    int _IsVKO;
    public int IsVKO { get => _IsVKO; set => Set(ref _IsVKO, value); }
    string _ChannelBinding;
    public string ChannelBinding { get => _ChannelBinding; set => Set(ref _ChannelBinding, value); }
    DateTime _CreatedOn;
    public DateTime CreatedOn { get => _CreatedOn; set => Set(ref _CreatedOn, value); }
    DateTime _ModifiedOn;
    public DateTime ModifiedOn { get => _ModifiedOn; set => Set(ref _ModifiedOn, value); }
    string _CreatedBy;
    public string CreatedBy { get => _CreatedBy; set => Set(ref _CreatedBy, value); }
    string _ModifiedBy;
    public string ModifiedBy { get => _ModifiedBy; set => Set(ref _ModifiedBy, value); }
    ReactionMix _ReactionMix;
    /// <summary>
    /// The setter stores the value in the cache and copies its Id into IdReactionMix. Assigning
    /// null throws NullReferenceException when .Id is read, after _ReactionMix has already been set
    /// to null.
    /// </summary>
    public ReactionMix ReactionMix { get => Parent(ref _ReactionMix, IdReactionMix); set => IdReactionMix = (_ReactionMix = value).Id; }
    /// <summary>
    /// Each read calls Children again, filtering MatrixClauseColumn rows whose IdChannel equals
    /// this row's Id.
    /// </summary>
    public IQueryable<MatrixClauseColumn> MatrixClauseColumns => Children<MatrixClauseColumn>(o => o.IdChannel == Id);
}
