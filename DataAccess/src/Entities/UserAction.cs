/*
 * Records one action by a user as a row of UserActions: IdUser holds the user's key, Action holds
 * an integer code, and the audit columns follow. No navigation property resolves IdUser, so the
 * User must be loaded separately by that key.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the UserActions table.
/// </summary>
public partial class UserAction : ActiveRecord<UserAction>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdUser;
    public long IdUser { get => _IdUser; set => Set(ref _IdUser, value); }
    int _Action;
    public int Action { get => _Action; set => Set(ref _Action, value); }
    DateTime _CreatedOn;
    public DateTime CreatedOn { get => _CreatedOn; set => Set(ref _CreatedOn, value); }
    DateTime _ModifiedOn;
    public DateTime ModifiedOn { get => _ModifiedOn; set => Set(ref _ModifiedOn, value); }
    string _CreatedBy;
    public string CreatedBy { get => _CreatedBy; set => Set(ref _CreatedBy, value); }
    string _ModifiedBy;
    public string ModifiedBy { get => _ModifiedBy; set => Set(ref _ModifiedBy, value); }
}
