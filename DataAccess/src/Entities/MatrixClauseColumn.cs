/*
 * Holds one MatrixClauseColumns row: a column drawn from a matrix source, with an optional
 * channel, reaction mix and negative and positive threshold references. Only IdMatrixSource is
 * required. Channel is the only key with a navigation property.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the MatrixClauseColumns table.
/// </summary>
public partial class MatrixClauseColumn : ActiveRecord<MatrixClauseColumn>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long? _IdChannel;
    public long? IdChannel { get => _IdChannel; set => Set(ref _IdChannel, value); }
    long _IdMatrixSource;
    public long IdMatrixSource { get => _IdMatrixSource; set => Set(ref _IdMatrixSource, value); }
    /// <summary>
    /// Both threshold keys are nullable longs with no navigation property, so the caller loads the
    /// referenced rows by these ids.
    /// </summary>
    long? _IdNegativeThreasholdValue;
    public long? IdNegativeThreasholdValue { get => _IdNegativeThreasholdValue; set => Set(ref _IdNegativeThreasholdValue, value); }
    long? _IdPositiveThreasholdValue;
    public long? IdPositiveThreasholdValue { get => _IdPositiveThreasholdValue; set => Set(ref _IdPositiveThreasholdValue, value); }
    long? _IdReactionMix;
    public long? IdReactionMix { get => _IdReactionMix; set => Set(ref _IdReactionMix, value); }
    Channel _Channel;
    /// <summary>
    /// The setter uses ?. so assigning null clears IdChannel to null instead of throwing. The
    /// getter resolves through Parent with the cached field and IdChannel.
    /// </summary>
    public Channel Channel { get => Parent(ref _Channel, IdChannel); set => IdChannel = (_Channel = value)?.Id; }
}
