using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using SubSonic.Query;
using SubSonic.Repository;
using SubSonic.Schema;

namespace DataAccess.Entities;

/// <summary>
/// Base of the table classes: a row of the table registered for T, read and written through the
/// SubSonic repository. Columns set on a loaded row are tracked as dirty.
/// </summary>
public abstract class ActiveRecord<T> : IActiveRecord, INotifyPropertyChanged where T : ActiveRecord<T>, new() {
    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged(string propertyName) {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    protected readonly ROTOR_DB_dboDB db;
    readonly ITable tbl;
    readonly List<IColumn> _dirtyColumns = new List<IColumn>();
    bool _isNew = true;
    bool _isLoaded;

    /// <summary>
    /// The database of the RotorCS connection, made once: every row read builds an entity, and the
    /// query surface holds nothing a row could change.
    /// </summary>
    static readonly Lazy<ROTOR_DB_dboDB> defaultDb = new Lazy<ROTOR_DB_dboDB>(() => new ROTOR_DB_dboDB());

    protected ActiveRecord() : this(defaultDb.Value) { }

    protected ActiveRecord(string connectionString, string providerName) : this(new ROTOR_DB_dboDB(connectionString, providerName)) { }

    ActiveRecord(ROTOR_DB_dboDB db) {
        this.db = db;
        tbl = db.FindTable(typeof(T).Name);
    }

    public IList<IColumn> Columns => tbl.Columns;

    public bool IsNew() => _isNew;
    public void SetIsNew(bool state) => _isNew = state;
    public bool IsLoaded() => _isLoaded;
    public void SetIsLoaded(bool state) => _isLoaded = state;
    public bool IsDirty() => _dirtyColumns.Count > 0;
    public List<IColumn> GetDirtyColumns() => _dirtyColumns;

    /// <summary>Stores a column value; on a loaded row a changed value marks the column dirty.</summary>
    protected void Set<V>(ref V field, V value, [CallerMemberName] string name = null) {
        if (EqualityComparer<V>.Default.Equals(field, value)) return;
        var col = tbl.Columns.FirstOrDefault(x => x.Name == name);
        if (col != null && IsLoaded() && !_dirtyColumns.Contains(col)) _dirtyColumns.Add(col);
        field = value;
        OnPropertyChanged(name);
    }

    static IRepository<T> GetRepo() => new SubSonicRepository<T>(defaultDb.Value);

    /// <summary>Sets an audit column, on the tables that have it.</summary>
    void Stamp(string column, object value) {
        if (tbl.Columns.Any(c => c.Name == column)) typeof(T).GetProperty(column)?.SetValue(this, value);
    }

    /// <summary>
    /// Inserts a new row, otherwise updates the row with this key. A new row is stamped as created
    /// (a CreatedOn the caller set stays), every save as modified, by the logged-in user.
    /// </summary>
    public void Save() {
        var now = DateTime.Now;
        if (IsNew()) {
            if (typeof(T).GetProperty("CreatedOn")?.GetValue(this) is DateTime created && created == default) Stamp("CreatedOn", now);
            Stamp("CreatedBy", DataAccess.Environment.UserInfo);
        }
        Stamp("ModifiedOn", now);
        Stamp("ModifiedBy", DataAccess.Environment.UserInfo);
        var repo = new SubSonicRepository<T>(db);
        if (IsNew()) repo.Add((T)this);
        else repo.Update((T)this);
        SetIsNew(false);
        SetIsLoaded(true);
        _dirtyColumns.Clear();
    }

    public void Delete() {
        new SubSonicRepository<T>(db).Delete(typeof(T).GetProperty(tbl.PrimaryKey.Name).GetValue(this));
    }

    /// <summary>The first text column, the way a row names itself in a list.</summary>
    public override string ToString() {
        var textColumn = tbl.Columns.FirstOrDefault(c => typeof(T).GetProperty(c.Name)?.PropertyType == typeof(string));
        return textColumn == null ? base.ToString() : (string)typeof(T).GetProperty(textColumn.Name).GetValue(this);
    }

    /// <summary>
    /// Rows are the same when their keys match, so a row read again, or a probe carrying only the
    /// Id, finds the loaded one. A row without a key yet equals only itself.
    /// </summary>
    public override bool Equals(object obj) =>
        ReferenceEquals(this, obj) || this is IBasicRecord a && obj is T && obj is IBasicRecord b && a.Id != 0 && a.Id == b.Id;

    public override int GetHashCode() => this is IBasicRecord a ? a.Id.GetHashCode() : base.GetHashCode();

    public static IList<T> Find(Expression<Func<T, bool>> expression) => GetRepo().Find(expression);

    public static IQueryable<T> All() => GetRepo().GetAll();

    public static T SingleOrDefault(Expression<Func<T, bool>> expression) => Find(expression).FirstOrDefault();

    public static T SingleOrNew(Expression<Func<T, bool>> expression) => SingleOrDefault(expression) ?? new T();

    public static bool Exists(Expression<Func<T, bool>> expression) =>
        new Select(defaultDb.Value.Provider).From<T>().Where(expression).GetRecordCount() > 0;

    public static void Delete(Expression<Func<T, bool>> expression) {
        new Delete<T>(defaultDb.Value.Provider).Where(expression).Execute();
    }

    /// <summary>The parent row with this key, read once and kept while the key stays the same.</summary>
    protected static P Parent<P>(ref P cache, long? id) where P : ActiveRecord<P>, IBasicRecord, new() {
        if (id == null) return cache = null;
        if (cache == null || cache.Id != id) {
            long key = id.Value;
            cache = ActiveRecord<P>.SingleOrDefault(o => o.Id == key);
        }
        return cache;
    }

    /// <summary>The child rows, read from the database each time they are enumerated.</summary>
    protected static IQueryable<C> Children<C>(Expression<Func<C, bool>> expression) where C : ActiveRecord<C>, new() =>
        ActiveRecord<C>.All().Where(expression);
}
