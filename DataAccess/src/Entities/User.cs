/*
 * Holds one row of the Users table: login, password and info text, an integer Rights value and the
 * audit columns, each property writing through Set. It declares no navigation properties, and
 * UserAction refers to users only through its IdUser key.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the Users table.
/// </summary>
public partial class User : ActiveRecord<User>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    string _Login;
    public string Login { get => _Login; set => Set(ref _Login, value); }
    string _Password;
    public string Password { get => _Password; set => Set(ref _Password, value); }
    string _Info;
    public string Info { get => _Info; set => Set(ref _Info, value); }
    /// <summary>
    /// A plain int; this class gives its values no meaning.
    /// </summary>
    int _Rights;
    public int Rights { get => _Rights; set => Set(ref _Rights, value); }
    DateTime _CreatedOn;
    public DateTime CreatedOn { get => _CreatedOn; set => Set(ref _CreatedOn, value); }
    DateTime _ModifiedOn;
    public DateTime ModifiedOn { get => _ModifiedOn; set => Set(ref _ModifiedOn, value); }
    string _CreatedBy;
    public string CreatedBy { get => _CreatedBy; set => Set(ref _CreatedBy, value); }
    string _ModifiedBy;
    public string ModifiedBy { get => _ModifiedBy; set => Set(ref _ModifiedBy, value); }
}
